/*
 * A list reply read by Json.NET: a message, a return string, a list of ProdutoListaCompras items
 * and totals. Mensagem, Retorno and Produtos_lista have no JsonProperty and bind by their own
 * names. The totals map to total_quantidade and total_valor.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class ProductsList
    {
        public string Mensagem { get; set; }
        public string Retorno { get; set; }
        public List<ProdutoListaCompras> Produtos_lista { get; set; }
        /// <summary>
        /// An int, while each item's Quantidade is a double, so a total such as 3.5 cannot be held
        /// here.
        /// </summary>
        [JsonProperty(PropertyName = "total_quantidade")]
        public int Total_Quantidade { get; set; }
        /// <summary>
        /// The total value stays a string, like each item's Preco.
        /// </summary>
        [JsonProperty(PropertyName = "total_valor")]
        public string Total_Valor { get; set; }
    
        public class ProdutoListaCompras
        {
            [JsonProperty(PropertyName = "id")]
            public string Id { get; set; }
            [JsonProperty(PropertyName = "codigo")]
            public string Codigo { get; set; }
            [JsonProperty(PropertyName = "nome")]
            public string Nome { get; set; }
            [JsonProperty(PropertyName = "id_cliente")]
            public string Id_cliente { get; set; }
            [JsonProperty(PropertyName = "id_usuario")]
            public string Id_usuario { get; set; }
            /// <summary>
            /// A double, so values such as 0.25 are kept. ProductsListCart uses an int for the same
            /// key.
            /// </summary>
            [JsonProperty(PropertyName = "quantidade")]
            public double Quantidade { get; set; }
            [JsonProperty(PropertyName = "unidade")]
            public string Unidade { get; set; }
            [JsonProperty(PropertyName = "preco")]
            public string Preco { get; set; }
            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }
            [JsonProperty(PropertyName = "selecionado")]
            public string Selecionado { get; set; }
            [JsonProperty(PropertyName = "imagem_check")]
            public string Imagem_check { get; set; }
            /// <summary>
            /// The fields from here down are unmapped display fields. They stay null, zero or false
            /// unless the JSON has keys of the same name.
            /// </summary>
            public string ProductImage { get; set; }
            public int QuantidadeSaida { get; set; }
            public string Check { get; set; }
            public string CheckNo { get; set; }
            public bool VisivelQuantidade { get; set; }
            public bool VisivelPeso { get; set; }
            public string TextoGramas { get; set; }
            public string EntryPeso { get; set; }
        }
    }
}

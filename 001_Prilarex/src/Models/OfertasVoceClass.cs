/*
 * Describes an offers reply read by Json.NET, with each property mapped to an explicit snake_case
 * key. The root carries a message, a count, one Destaques product and a list of ProdutosAll rows.
 * Destaques and each half of a ProdutosAll row share one field set: id, code, name, de and por
 * prices, note, status, button type, photo, cart flag and cart quantity. ProdutosAll adds unmapped
 * display fields, which Json.NET leaves at their defaults unless keys of the same name appear.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class OfertasVoceClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }
        [JsonProperty(PropertyName = "produtos")]
        public List<ProdutosAll> Produtos { get; set; }
        [JsonProperty(PropertyName = "destaque")]
        public Destaques Destaque { get; set; }
        /// <summary>
        /// Count is an int read from count, and nothing here checks it against the length of
        /// Produtos.
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }


        /// <summary>
        /// A single highlighted product. Its fields mirror one half of a ProdutosAll row, without
        /// the numeric suffix.
        /// </summary>
        public class Destaques
        {

            [JsonProperty(PropertyName = "id")]
            public string Id { get; set; }
            [JsonProperty(PropertyName = "codigo")]
            public string Codigo { get; set; }
            [JsonProperty(PropertyName = "nome")]
            public string Nome { get; set; }
            [JsonProperty(PropertyName = "de_preco")]
            public string De_preco { get; set; }
            [JsonProperty(PropertyName = "por_preco")]
            public string Por_preco { get; set; }
            [JsonProperty(PropertyName = "observacao")]
            public string Observacao { get; set; }
            [JsonProperty(PropertyName = "status")]
            public string Status { get; set; }
            [JsonProperty(PropertyName = "tipo_botao")]
            public string Tipo_Botao { get; set; }
            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }
            /// <summary>
            /// Carrinho is a string while the cart quantity beside it is a double, so a quantity
            /// such as 1.5 keeps its fraction.
            /// </summary>
            [JsonProperty(PropertyName = "carrinho")]
            public string Carrinho { get; set; }
            [JsonProperty(PropertyName = "quantidade_carrinho")]
            public double Quantidade_Carrinho { get; set; }
        }


        /// <summary>
        /// One row with two products side by side. Suffix 1 marks the first product's fields and
        /// suffix 2 the second's, mapped to keys such as nome1 and nome2.
        /// </summary>
        public class ProdutosAll
        {
            [JsonProperty(PropertyName = "id1")]
            public string Id1 { get; set; }
            [JsonProperty(PropertyName = "codigo1")]
            public string Codigo1 { get; set; }
            [JsonProperty(PropertyName = "nome1")]
            public string Nome1 { get; set; }
            [JsonProperty(PropertyName = "de_preco1")]
            public string De_preco1 { get; set; }
            [JsonProperty(PropertyName = "por_preco1")]
            public string Por_preco1 { get; set; }
            [JsonProperty(PropertyName = "observacao1")]
            public string Observacao1 { get; set; }
            [JsonProperty(PropertyName = "status1")]
            public string Status1 { get; set; }
            [JsonProperty(PropertyName = "tipo_botao1")]
            public string Tipo_Botao1 { get; set; }
            [JsonProperty(PropertyName = "foto1")]
            public string Foto1 { get; set; }
            [JsonProperty(PropertyName = "carrinho1")]
            public string Carrinho1 { get; set; }
            /// <summary>
            /// A double, so fractional quantities such as 0.5 are kept rather than truncated.
            /// </summary>
            [JsonProperty(PropertyName = "quantidade_carrinho1")]
            public double Quantidade_Carrinho1 { get; set; }
            [JsonProperty(PropertyName = "id2")]
            public string Id2 { get; set; }
            [JsonProperty(PropertyName = "codigo2")]
            public string Codigo2 { get; set; }
            [JsonProperty(PropertyName = "nome2")]
            public string Nome2 { get; set; }
            [JsonProperty(PropertyName = "de_preco2")]
            public string De_preco2 { get; set; }
            [JsonProperty(PropertyName = "por_preco2")]
            public string Por_preco2 { get; set; }
            [JsonProperty(PropertyName = "observacao2")]
            public string Observacao2 { get; set; }
            [JsonProperty(PropertyName = "status2")]
            public string Status2 { get; set; }
            [JsonProperty(PropertyName = "tipo_botao2")]
            public string Tipo_Botao2 { get; set; }
            [JsonProperty(PropertyName = "foto2")]
            public string Foto2 { get; set; }
            [JsonProperty(PropertyName = "carrinho2")]
            public string Carrinho2 { get; set; }
            [JsonProperty(PropertyName = "quantidade_carrinho2")]
            public double Quantidade_Carrinho2 { get; set; }
            /// <summary>
            /// From here on no JsonProperty is set. These visibility flags and button texts stay
            /// false or null unless the JSON carries keys of the same name.
            /// </summary>
            public bool VisibilidadeDePreco1 { get; set; }
            public bool VisibilidadeDePreco2 { get; set; }
            public bool Coluna1Visivel { get; set; }
            public bool Coluna2Visivel { get; set; }
            public string ButtonAddChangeText1 { get; set; }
            public string ButtonAddChangeText2 { get; set; }
            /// <summary>
            /// There are three cart-button flags: one without a suffix and one for each column.
            /// </summary>
            public bool VisivelBtnCarrinho { get; set; }
            public bool VisivelBtnCarrinho1 { get; set; }
            public bool VisivelBtnCarrinho2 { get; set; }
        }
    }
}

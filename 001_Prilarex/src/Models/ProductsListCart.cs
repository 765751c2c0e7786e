/*
 * A cart list reply read by Json.NET: a message, a return string and a list of DeliveryCartProduct
 * items. Produtos_listaCart has no JsonProperty, so it binds only from a key matching that name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class ProductsListCart
    {

        public string Mensagem { get; set; }
        public string Retorno { get; set; }
        public List<DeliveryCartProduct> Produtos_listaCart { get; set; }


        public class DeliveryCartProduct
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
            /// An int here, unlike the double that ProductsList uses for the same quantidade key.
            /// </summary>
            [JsonProperty(PropertyName = "quantidade")]
            public int Quantidade { get; set; }
            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }
            [JsonProperty(PropertyName = "selecionado")]
            public string Selecionado { get; set; }
            [JsonProperty(PropertyName = "imagem_check")]
            public string Imagem_check { get; set; }
            /// <summary>
            /// This is the only camelCase key here, priceProduct, where the others use snake_case.
            /// </summary>
            [JsonProperty(PropertyName = "priceProduct")]
            public string PriceProduct { get; set; }
            /// <summary>
            /// The fields below are unmapped and keep null or zero unless the JSON has keys of the
            /// same name.
            /// </summary>
            public string ProductImage { get; set; }
            public int QuantidadeSaida { get; set; }
            public string Check { get; set; }
            public string CheckNo { get; set; }

        }
    }
}

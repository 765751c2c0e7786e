/*
 * Two delivery products shown side by side in one row, read by Json.NET. Properties ending in 1
 * and 2 map to keys such as nome1 and foto2, and prices stay strings. The rest carry no
 * JsonProperty and hold display state: cart button texts and colours for each column, visibility
 * flags, a back-button colour and like values. These stay null or false unless the JSON has keys
 * of the same name.
 */
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class ProductsDelivery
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
        [JsonProperty(PropertyName = "foto1")]
        public string Foto1 { get; set; }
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
        [JsonProperty(PropertyName = "foto2")]
        public string Foto2 { get; set; }
        /// <summary>
        /// Button text, button colour and text colour come in pairs, one for each column, while
        /// ColorBackButton and ImageLike are single values for the whole row.
        /// </summary>
        public string ButtonAddCart1 { get; set; }
        public string ButtonAddCart2 { get; set; }
        public string ColorButtonAddCart1 { get; set; }
        public string ColorButtonAddCart2 { get; set; }
        public string TextColorButton1 { get; set; }
        public string TextColorButton2 { get; set; }
        public bool VisibilidadeDePreco1 { get; set; }
        public bool VisibilidadeDePreco2 { get; set; }
        public bool Coluna1Visivel { get; set; }
        public bool Coluna2Visivel { get; set; }
        public string ColorBackButton { get; set; }
        public string ImageLike { get; set; }
        public string LikeOne { get; set; }
        public string LikeSecond { get; set; }
    }
}

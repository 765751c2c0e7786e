/*
 * Shapes a beacon offer reply for Json.NET. OfertasBeaconClass is the root: a message, a title, a
 * code, one Banner, a list of OfertasBeaconClasses rows counted by count_ofertas, and a separate
 * list of OfertasBeaconProdutos. Each OfertasBeaconClasses row packs two offers side by side, with
 * fields suffixed 1 and 2. Prices, ids and likes arrive as strings, so any arithmetic on them
 * needs parsing first.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class OfertasBeaconClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }
        [JsonProperty(PropertyName = "banner")]
        public Banner Banner { get; set; }
        [JsonProperty(PropertyName = "ofertas")]
        public List<OfertasBeaconClasses> Ofertas { get; set; }
        /// <summary>
        /// Typed int, unlike the string Count on each OfertasBeaconProdutos item.
        /// </summary>
        [JsonProperty(PropertyName = "count_ofertas")]
        public int Count_ofertas { get; set; }
        [JsonProperty(PropertyName = "produtos")]
        public List<OfertasBeaconProdutos> Produtos { get; set; }
        [JsonProperty(PropertyName = "titulo")]
        public string Titulo { get; set; }
        [JsonProperty(PropertyName = "codigo")]
        public string Codigo { get; set; }
    }

    /// <summary>
    /// The banner attached to the reply: a picture plus tipo and valor strings, which this class
    /// does not interpret.
    /// </summary>
    public class Banner
    {
        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }
        [JsonProperty(PropertyName = "tipo")]
        public string Tipo { get; set; }
        [JsonProperty(PropertyName = "valor")]
        public string Valor { get; set; }
    }


    /// <summary>
    /// One row holding two offers. Properties ending in 1 describe the first and those ending in 2
    /// the second, each with an id, code, name, de and por prices, a note, a photo and a like.
    /// </summary>
    public class OfertasBeaconClasses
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
        [JsonProperty(PropertyName = "like1")]
        public string Like1 { get; set; }
        [JsonProperty(PropertyName = "like2")]
        public string Like2 { get; set; }        
        /// <summary>
        /// The properties from here down carry no JsonProperty. Json.NET fills them only from keys
        /// matching their names, and otherwise they keep null or false.
        /// </summary>
        public string ImgLike { get; set; }
        public bool VisibilidadeDePreco1 { get; set; }
        public bool VisibilidadeDePreco2 { get; set; }
        public bool Coluna1Visivel { get; set; }
        public bool Coluna2Visivel { get; set; }
        public string StatusComentario { get; set; }

    }


    /// <summary>
    /// One product of the separate produtos list, with a single price and a unit. Here count and
    /// like are strings.
    /// </summary>
    public class OfertasBeaconProdutos
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "codigo")]
        public string Codigo { get; set; }
        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }
        [JsonProperty(PropertyName = "preco")]
        public string Preco { get; set; }
        [JsonProperty(PropertyName = "unidade")]
        public string Unidade { get; set; }
        [JsonProperty(PropertyName = "count")]
        public string Count { get; set; }
        [JsonProperty(PropertyName = "like")]
        public string Like { get; set; }
    }
}

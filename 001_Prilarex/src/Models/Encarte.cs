using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Encarte (folheto de ofertas) da lista de encartes.
    /// </summary>
    public class Encarte
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        [JsonProperty(PropertyName = "descricao")]
        public string Descricao { get; set; }

        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }
    }
}

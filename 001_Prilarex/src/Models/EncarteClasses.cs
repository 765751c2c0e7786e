using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Mercado com beacons da lista de conexão manual.
    /// </summary>
    public class EncarteClasses
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        [JsonProperty(PropertyName = "endereco")]
        public string Endereco { get; set; }

        [JsonProperty(PropertyName = "cidade")]
        public string Cidade { get; set; }
    }
}

using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Departamento de um mercado que tem beacon.
    /// </summary>
    public class DeptoBeaconClasses
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }
    }
}

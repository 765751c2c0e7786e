using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta do serviço de mercados com beacons.
    /// </summary>
    public class MercadosBeaconClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        [JsonProperty(PropertyName = "mercados")]
        public List<EncarteClasses> Mercados { get; set; }
    }
}

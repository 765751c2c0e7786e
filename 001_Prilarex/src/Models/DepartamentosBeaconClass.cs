using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta do serviço de departamentos com beacons de um mercado.
    /// </summary>
    public class DepartamentosBeaconClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        [JsonProperty(PropertyName = "codigo")]
        public string Codigo { get; set; }

        [JsonProperty(PropertyName = "retorno")]
        public string Retorno { get; set; }

        [JsonProperty(PropertyName = "beacons")]
        public List<DeptoBeaconClasses> Beacons { get; set; }
    }
}

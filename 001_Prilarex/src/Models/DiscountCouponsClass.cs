using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta do serviço de cupons: a quantidade e a lista de <seealso cref="Cupon"/>.
    /// </summary>
    public class DiscountCouponsClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        [JsonProperty(PropertyName = "total_cupons")]
        public string Total_Cupons { get; set; }

        [JsonProperty(PropertyName = "cupons")]
        public List<Cupon> Cupons { get; set; }
    }
}

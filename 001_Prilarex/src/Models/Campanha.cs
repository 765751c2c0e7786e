/*
 * Deserialised by Json.NET from the campaign object nested in a coupon. Each property maps to the
 * lower-case key named in its attribute.
 */
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Campanha de um cupom de desconto.
    /// </summary>
    public class Campanha
    {
        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        [JsonProperty(PropertyName = "tipo")]
        public string Tipo { get; set; }

        /// <summary>
        /// Valor is a string, so it is shown as received and not used as a number.
        /// </summary>
        [JsonProperty(PropertyName = "valor")]
        public string Valor { get; set; }

        [JsonProperty(PropertyName = "estabelecimento")]
        public string Estabelecimento { get; set; }

        [JsonProperty(PropertyName = "endereco")]
        public string Endereco { get; set; }

        [JsonProperty(PropertyName = "observacao")]
        public string Observacao { get; set; }
    }
}

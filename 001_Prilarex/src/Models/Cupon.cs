/*
 * Holds a coupon read from JSON together with fields used for display. The properties with
 * JsonProperty come from the reply. The rest carry no attribute and include a header text and a
 * colour.
 */
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Prilarex.Models
{
    /// <summary>
    /// Cupom de desconto do cliente com a sua <seealso cref="Campanha"/>.
    /// </summary>
    public class Cupon
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        [JsonProperty(PropertyName = "data_expiracao")]
        public string Data_Expiracao { get; set; }

        [JsonProperty(PropertyName = "id_campanha")]
        public string Id_Campanha { get; set; }

        [JsonProperty(PropertyName = "status_cupom")]
        public string Status_Cupom { get; set; }

        /// <summary>
        /// The nested campaign; it is null when the reply has no "campanha" key.
        /// </summary>
        [JsonProperty(PropertyName = "campanha")]
        public Campanha campanha { get; set; }

        public string Nome { get; set; }

        public string Tipo { get; set; }

        public string Valor { get; set; }

        public string CuponsHeader { get; set; }

        /// <summary>
        /// A Xamarin.Forms Color, used when the coupon is displayed.
        /// </summary>
        public Color Cor { get; set; }
    }
}

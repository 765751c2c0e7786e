using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta do serviço de um cupom: o cupom em <seealso cref="CupomData"/> e o link do QR-CODE.
    /// </summary>
    public class DiscountCouponsBarCodeClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        [JsonProperty(PropertyName = "link_qr")]
        public string Link_Qr { get; set; }

        [JsonProperty(PropertyName = "cupom")]
        public CupomData Cupom { get; set; }

        public class CupomData
        {
            [JsonProperty(PropertyName = "data")]
            public string Data { get; set; }

            [JsonProperty(PropertyName = "data_expiracao")]
            public string Data_Expiracao { get; set; }

            [JsonProperty(PropertyName = "campanha")]
            public Campanha Campanha { get; set; }
        }
    }
}

using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Data de entrega disponível para o pedido.
	/// </summary>
	public class DataEntrega
	{
		[JsonProperty(PropertyName = "valor")]
		public string Valor { get; set; }

		[JsonProperty(PropertyName = "texto")]
		public string Texto { get; set; }
	}
}

/*
 * Maps a JSON reply with message and return text, a price kept as a string, and a temporary order
 * id whose JSON key must be spelled exactly "id_pedido_temporiario" to bind.
 */
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	public class DeliveryPlaceSaveClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }

		[JsonProperty(PropertyName = "preco")]
		public string Preco { get; set; }

		[JsonProperty(PropertyName = "id_pedido_temporiario")]
		public string Id_pedido_Temporiario { get; set; }
	}
}

using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Opção de substituição de produtos do pedido.
	/// </summary>
	public class SubstituicaoProduto
	{
		[JsonProperty(PropertyName = "valor")]
		public string Valor { get; set; }

		[JsonProperty(PropertyName = "texto")]
		public string Texto { get; set; }
	}
}

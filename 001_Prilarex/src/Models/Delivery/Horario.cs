using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Horário de entrega disponível para uma data.
	/// </summary>
	public class Horario
	{
		[JsonProperty(PropertyName = "valor")]
		public string Valor { get; set; }

		[JsonProperty(PropertyName = "texto")]
		public string Texto { get; set; }
	}
}

/*
 * Maps a JSON reply's "mensagem" and "retorno" keys onto two string properties.
 */
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	public class AddCardCreditClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }
	}
}

/*
 * Binds the same two JSON keys, "mensagem" and "retorno", to string properties.
 */
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	public class AddInformationClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }
	}
}

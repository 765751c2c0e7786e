/*
 * Holds the postal-code lookup reply: status strings plus the address parts found for the cep, all
 * kept as strings.
 */
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Resposta de busca_cep.
	/// </summary>
	public class SearchCepClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		/// <summary>
		/// Retorno and Mensagem are kept as raw strings; no status is parsed from them here.
		/// </summary>
		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }

		[JsonProperty(PropertyName = "cep")]
		public string Cep { get; set; }

		[JsonProperty(PropertyName = "estado")]
		public string Estado { get; set; }

		[JsonProperty(PropertyName = "cidade")]
		public string Cidade { get; set; }

		[JsonProperty(PropertyName = "bairro")]
		public string Bairro { get; set; }

		[JsonProperty(PropertyName = "endereco")]
		public string Endereco { get; set; }

		[JsonProperty(PropertyName = "complemento")]
		public string Complemento { get; set; }
	}
}

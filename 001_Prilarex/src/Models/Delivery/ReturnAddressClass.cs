/*
 * Carries the customer's saved address and preferred store from the back end's JSON reply, with
 * every field read as a string under its JsonProperty key.
 */
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Resposta de retorna_endereco_cliente.
	/// </summary>
	public class ReturnAddressClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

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

		[JsonProperty(PropertyName = "numero")]
		public string Numero { get; set; }

		/// <summary>
		/// Code that reads the complement must use this property name as it stands; the JSON key
		/// behind it is complemento.
		/// </summary>
		[JsonProperty(PropertyName = "complemento")]
		public string Complemetno { get; set; }

		[JsonProperty(PropertyName = "ponto_referencia")]
		public string Ponto_Referencia { get; set; }

		[JsonProperty(PropertyName = "nome_loja_preferencia")]
		public string Nome_Loja_Preferencia { get; set; }

		/// <summary>
		/// Paired with Nome_Loja_Preferencia above; both keep whatever strings the reply sends.
		/// </summary>
		[JsonProperty(PropertyName = "loja_preferencia")]
		public string Loja_Preferencia { get; set; }
	}
}

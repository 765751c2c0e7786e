/*
 * Holds the important-information reply: a message, a text, and the product substitution options
 * and delivery dates as valor/texto pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Resposta de retorna_informacoes_importantes.
	/// </summary>
	public class ReturnInformationClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "texto_importante")]
		public string Texto_Importante { get; set; }

		/// <summary>
		/// Stays null when the reply has no substituicao_produtos key.
		/// </summary>
		[JsonProperty(PropertyName = "substituicao_produtos")]
		public List<SubstituicaoProduto> Substituicao_Produtos { get; set; }

		[JsonProperty(PropertyName = "data_entrega")]
		public List<DataEntrega> Data_Entrega { get; set; }
	}
}

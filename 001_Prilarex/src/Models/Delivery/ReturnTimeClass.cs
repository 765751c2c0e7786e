/*
 * Holds the delivery-time reply with its available time slots as valor/texto pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Resposta de retorna_horario_entrega.
	/// </summary>
	public class ReturnTimeClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }

		/// <summary>
		/// Null when the reply omits horario.
		/// </summary>
		[JsonProperty(PropertyName = "horario")]
		public List<Horario> Horario { get; set; }
	}
}

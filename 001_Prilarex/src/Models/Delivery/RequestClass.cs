/*
 * Maps an order list reply: message and return text plus a list of Pedidos items, each carrying an
 * id, total price, date and photo string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Prilarex.Models.Delivery
{
	public class RequestClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }

		[JsonProperty(PropertyName = "pedidos")]
		public List<Pedidos> Pedidos { get; set; }
	}

	/// <summary>
	/// Each item summarizes one order, with no product lines. OrderHistoryClass holds those.
	/// </summary>
	public class Pedidos
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "preco_total")]
		public string Preco_Total { get; set; }

		[JsonProperty(PropertyName = "data")]
		public string Data { get; set; }

		[JsonProperty(PropertyName = "foto")]
		public string Foto { get; set; }
	}
}

/*
 * Deserialization target for a category listing: a message, a code, and a list of Categorias
 * entries whose id, ERP code, name and description are all kept as strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Prilarex.Models.Delivery
{
	public class CategoriesClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "codigo")]
		public string Codigo { get; set; }

		/// <summary>
		/// This property has no attribute, so Newtonsoft matches its JSON key by property name,
		/// ignoring case when reading.
		/// </summary>
		public List<Categorias> Categorias { get; set; }
	}

	public class Categorias
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "Codigo_erp")]
		public string Codigo_Erp { get; set; }

		[JsonProperty(PropertyName = "nome")]
		public string Nome { get; set; }

		[JsonProperty(PropertyName = "descricao")]
		public string Descricao { get; set; }
	}
}

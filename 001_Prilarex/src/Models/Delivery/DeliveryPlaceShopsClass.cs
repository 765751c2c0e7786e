/*
 * Deserialization target for a shop listing: a message plus a list of nested Loja records with
 * contact, address and responsible-person fields. Every Loja value is a raw string, so numbers,
 * flags, dates and locations reach callers unparsed. Code outside this class names the nested type
 * as DeliveryPlaceShopsClass.Loja.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Prilarex.Models.Delivery
{
	public class DeliveryPlaceShopsClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		/// <summary>
		/// This property has no attribute, so Newtonsoft binds it to a "Lojas" key by name,
		/// ignoring case when reading.
		/// </summary>
		public List<Loja> Lojas { get; set; }

		public class Loja
		{
			[JsonProperty(PropertyName = "id")]
			public string Id { get; set; }

			[JsonProperty(PropertyName = "id_erp")]
			public string Id_Erp { get; set; }

			[JsonProperty(PropertyName = "nome")]
			public string Nome { get; set; }

			[JsonProperty(PropertyName = "telefone")]
			public string Telefone { get; set; }

			[JsonProperty(PropertyName = "email")]
			public string Email { get; set; }

			[JsonProperty(PropertyName = "site")]
			public string Site { get; set; }

			[JsonProperty(PropertyName = "endereco")]
			public string Endereco { get; set; }

			[JsonProperty(PropertyName = "cidade")]
			public string Cidade { get; set; }

			/// <summary>
			/// Location arrives as one string, and any splitting or numeric parsing is up to the
			/// consumer.
			/// </summary>
			[JsonProperty(PropertyName = "localizacao")]
			public string Localizacao { get; set; }

			[JsonProperty(PropertyName = "funcionamento")]
			public string Funcionamento { get; set; }

			[JsonProperty(PropertyName = "nome_responsavel")]
			public string Nome_Responsavel { get; set; }

			[JsonProperty(PropertyName = "email_responsavel")]
			public string Email_Responsavel { get; set; }

			[JsonProperty(PropertyName = "telefone_responsavel")]
			public string Telefone_Responsavel { get; set; }

			/// <summary>
			/// Kept as a string, so callers must compare it as text, not read it as a bool.
			/// </summary>
			[JsonProperty(PropertyName = "delivery")]
			public string Delivery { get; set; }

			[JsonProperty(PropertyName = "data")]
			public string Data { get; set; }
		}
	}
}

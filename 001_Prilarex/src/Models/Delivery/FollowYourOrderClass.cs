/*
 * Maps an order-tracking reply. It holds status text, the preferred shop's name and address, and a
 * list of Informacoes entries, each with a title, message and icon string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Prilarex.Models.Delivery
{
	public class FollowYourOrderClass
	{
		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "retorno")]
		public string Retorno { get; set; }

		[JsonProperty(PropertyName = "nome_loja_preferencia")]
		public string Nome_Loja_Preferencia { get; set; }

		[JsonProperty(PropertyName = "endereco_loja_preferencia")]
		public string Endereco_Loja_Preferencia { get; set; }

		[JsonProperty(PropertyName = "informacoes")]
		public List<Informacoes> Informacoes { get; set; }
	}

	/// <summary>
	/// Element type for the "informacoes" array, and a top-level class in this namespace, so other
	/// files can use it directly.
	/// </summary>
	public class Informacoes
	{
		[JsonProperty(PropertyName = "titulo")]
		public string Titulo { get; set; }

		[JsonProperty(PropertyName = "mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty(PropertyName = "icone")]
		public string Icone { get; set; }
	}
}

/*
 * Deserialization target for one order's details. It holds delivery type and address, order and
 * scheduling dates, payment method, substitution and store-pickup values, notes, total price,
 * freight, and a list of Produto lines. All scalars are strings, so dates, money and yes/no values
 * need explicit parsing before arithmetic or comparison.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Prilarex.Models.Delivery
{
	public class OrderHistoryClass
	{
		[JsonProperty(PropertyName = "tipo_entrega")]
		public string Tipo_Entrega { get; set; }

		[JsonProperty(PropertyName = "endereco_entrega")]
		public string Endereco_Entrega { get; set; }

		[JsonProperty(PropertyName = "data_pedido")]
		public string Data_Pedido { get; set; }

		[JsonProperty(PropertyName = "data_agendamento")]
		public string Data_Agendamento { get; set; }

		[JsonProperty(PropertyName = "forma_pagamento")]
		public string Forma_Pagamento { get; set; }

		[JsonProperty(PropertyName = "substituicao_produtos")]
		public string Substituicao_Produtos { get; set; }

		[JsonProperty(PropertyName = "retirar_na_loja")]
		public string Retirar_na_Loja { get; set; }

		[JsonProperty(PropertyName = "observacao")]
		public string Observacao { get; set; }

		[JsonProperty(PropertyName = "preco_total")]
		public string Preco_Total { get; set; }

		/// <summary>
		/// Freight is separate from the total, and the code does not show whether the total
		/// includes it.
		/// </summary>
		[JsonProperty(PropertyName = "valor_frete")]
		public string Valor_Frete { get; set;}

		[JsonProperty(PropertyName = "produtos")]
		public List<Produto> Produtos  { get; set; }

		/// <summary>
		/// The positional JsonProperty constructor sets the same JSON key as the PropertyName form
		/// used above.
		/// </summary>
		[JsonProperty("mensagem")]
		public string Mensagem { get; set; }

		[JsonProperty("retorno")]
		public string Retorno { get; set; }
	}

	/// <summary>
	/// Order line item: quantity and price are strings, so a line subtotal needs both parsed first.
	/// </summary>
	public class Produto
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "nome")]
		public string Nome { get; set; }

		[JsonProperty(PropertyName = "unidade")]
		public string Unidade { get; set; }

		[JsonProperty(PropertyName = "quantidade")]
		public string Quantidade { get; set; }

		[JsonProperty(PropertyName = "preco")]
		public string Preco { get; set; }
	}
}

/*
 * Payment method filled from the JSON keys valor, titulo and descricao; only VisibleTexto raises
 * PropertyChanged, so setting Valor, Titulo, Descricao or SecondVisible after binding leaves a
 * bound view unchanged.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace Prilarex.Models.Delivery
{
	/// <summary>
	/// Método de pagamento; VisibleTexto muda depois de mostrado, por isso avisa a tela.
	/// </summary>
	public class Metodo : INotifyPropertyChanged
	{
		private string _visibleTexto;

		public event PropertyChangedEventHandler PropertyChanged;

		[JsonProperty(PropertyName = "valor")]
		public string Valor { get; set; }

		[JsonProperty(PropertyName = "titulo")]
		public string Titulo { get; set; }

		[JsonProperty(PropertyName = "descricao")]
		public string Descricao { get; set; }

		public bool SecondVisible { get; set; }

		public string VisibleTexto
		{
			get { return _visibleTexto; }
			set
			{
				_visibleTexto = value;
				// Raised after the field is stored, so handlers read the new text; it fires even
				// when the value is unchanged.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(VisibleTexto)));
			}
		}
	}
}

/*
 * Code-behind for a shopping cart page. The minus and plus buttons read the bound product's
 * Quantidade and write the new count into the label named "Qnt" next to the button, without
 * changing Quantidade itself. A weight entry is checked for empty text. Non-empty text is then
 * published through MessagingCenter under "Peso", and on unfocus the product is also published
 * under "PesoClass".
 */
using Prilarex.Contracts.Services.General;
using Prilarex.Services.General;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Prilarex.Models.ProductsList;
using Prilarex.Helpers;

namespace Prilarex.Views.Delivery
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShoppingCartView : ContentPage
	{
		private readonly IDialogService _dialogService;

		public ShoppingCartView ()
		{
			InitializeComponent();
			_dialogService = new DialogService();

			listCompras.ItemSelected += (sender, e) =>
			{
				((ListView)sender).SelectedItem = null; //Desmarca o item selecionado
			};
		}

		public void OnTapGestureRecognizerTapped(object sender, EventArgs args)
		{
			var image = (SvgCachedImage)sender;
		}

		public void Diminuir(object sender, EventArgs e)
		{
			// The label is looked up through the button's Parent, so it must share that container
			// with the button. Quantidade 0 or 1 shows "1"; 3 shows "2".
			var produto = ((Button)sender).CommandParameter as ProdutoListaCompras;

			if (produto.Quantidade <= 0)
			{
				var parent = ((Button)sender).Parent;
				var qnt = parent.FindByName<Label>("Qnt");
				qnt.Text = "1";
			}
			if (produto.Quantidade == 1)
			{
				var parent = ((Button)sender).Parent;
				var qnt = parent.FindByName<Label>("Qnt");
				qnt.Text = "1";
			}
			else if (produto.Quantidade >= 2)
			{
				var total = produto.Quantidade - 1;
				var parent = ((Button)sender).Parent;
				var qnt = parent.FindByName<Label>("Qnt");
				qnt.Text = total.ToString();
			}
		}

		public void Aumentar(object sender, EventArgs e)
		{
			var produto = ((Button)sender).CommandParameter as ProdutoListaCompras;
			// For example, a Quantidade of 4 puts "5" in the label.
			var total = produto.Quantidade + 1;
			var parent = ((Button)sender).Parent;
			var qnt = parent.FindByName<Label>("Qnt");
			qnt.Text = total.ToString();
		}

		public async void entryPeso_Completed(object sender, EventArgs e)
		{
			var peso = ((Entry)sender).Text;

			if (String.IsNullOrEmpty(peso))
			{
				await _dialogService.ShowMessage("Erro", "Você deve inserir o Peso.");
			}
			else
            {
				// Only the text is sent here, unlike the unfocus handler, which also sends the
				// bound product.
				MessagingCenter.Send<Object, string>(this, "Peso", peso);
			}
		}

		public async void entryPeso_Unfocused(object sender, FocusEventArgs e)
		{
			if (!e.IsFocused)
			{
				var peso = ((Entry)sender).Text;
				var produto = (ProdutoListaCompras)((Entry)sender).BindingContext;

				if (String.IsNullOrEmpty(peso))
				{
					await _dialogService.ShowMessage("Erro", "Você deve inserir o Peso.");
				}
				else
				{
					MessagingCenter.Send<Object, string>(this, "Peso", peso);
					// This is sent after "Peso", so subscribers get the weight text before the
					// product it belongs to.
					MessagingCenter.Send<Object, ProdutoListaCompras>(this, "PesoClass", produto);
				}
			}
		}

	}
}

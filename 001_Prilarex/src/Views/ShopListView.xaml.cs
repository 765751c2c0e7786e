/*
 * Code-behind for a shopping-list page whose rows have minus and plus buttons. Each button's
 * CommandParameter carries the row's product, and the handlers write a new count into the "Qnt"
 * label in the button's parent layout. They read Quantidade but change only the label text.
 */
using System;
using static Prilarex.Models.ProductsList;
using Prilarex.Models;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Prilarex.Services;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopListView : ContentPage
    {
        public ShopListView()
        {

            InitializeComponent();
            // Clearing the selection right after it happens keeps rows from staying highlighted.
            listCompras.ItemSelected += (sender, e) => {((ListView)sender).SelectedItem = null; };

        }

        public void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            var img = (SvgCachedImage)sender;

        }


        public void Diminuir(object sender, EventArgs e)
        {

            var produto = ((Button)sender).CommandParameter as ProdutoListaCompras;

            // Quantities of zero, below zero or one all display "1", so the label never shows less
            // than one.
            if (produto.Quantidade <= 0)
            {                
                var lable = ((Button)sender).Parent.FindByName<Label>("Qnt");
                lable.Text = "1";
            }                       
            if (produto.Quantidade == 1)
            {
                var lable = ((Button)sender).Parent.FindByName<Label>("Qnt");
                lable.Text = "1";
            }
            if (produto.Quantidade >= 2)
            {
                // Worked from the model value, not the label: Quantidade 5 shows "4".
                var prodQnt = produto.Quantidade - 1;
                var lable = ((Button)sender).Parent.FindByName<Label>("Qnt");
                lable.Text = prodQnt.ToString();

            }  
                        


        }

        public void Aumentar(object sender, EventArgs e)
        {

            var produto = ((Button)sender).CommandParameter as ProdutoListaCompras;

            // No upper bound is applied; Quantidade 3 displays "4".
            var prodQnt = produto.Quantidade + 1;

            var lable = ((Button)sender).Parent.FindByName<Label>("Qnt");
            lable.Text = prodQnt.ToString();

        }







    }
}

/*
 * Cart page code-behind: the constructor clears list selection after every tap, and two button
 * handlers take the cart product bound to the button's CommandParameter and write a new quantity
 * into the label named "Qnt" beside it. The handlers set only that label's text and do not assign
 * Quantidade.
 */
using System;
using Prilarex.Models;
using static Prilarex.Models.ProductsListCart;
using Xamarin.Forms;

namespace Prilarex.Views
{
    public partial class DeliveryCartView : ContentPage
    {
        public DeliveryCartView()
        {
            InitializeComponent();
            // Setting SelectedItem back to null keeps a row from staying selected, so tapping the
            // same row again raises ItemSelected again.
            listCompras.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };
        }

        public void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            var msg = (FFImageLoading.Svg.Forms.SvgCachedImage)sender;
        }

        public void Diminuir(object sender, EventArgs e)
        {
            DeliveryCartProduct item = (sender as Button).CommandParameter as DeliveryCartProduct;
            // The shown value never drops below 1: a Quantidade of 0 or 1 shows "1", and 3 shows
            // "2".
            if (item.Quantidade <= 0)
            {
                Label lbl = ((Button)sender).Parent.FindByName<Label>("Qnt");
                lbl.Text = "1";
            }
            if (item.Quantidade == 1)
            {
                Label lbl = ((Button)sender).Parent.FindByName<Label>("Qnt");
                lbl.Text = "1";
            }
            if (item.Quantidade >= 2)
            {
                int Diminuir = item.Quantidade - 1;
                Label lbl = ((Button)sender).Parent.FindByName<Label>("Qnt");
                lbl.Text = Diminuir.ToString();
            }
        }

        public void Aumentar(object sender, EventArgs e)
        {
            DeliveryCartProduct item = (sender as Button).CommandParameter as DeliveryCartProduct;
            // A Quantidade of 2 shows "3" in the label.
            int Aumentar = item.Quantidade + 1;
            Label Lbl = ((Button)sender).Parent.FindByName<Label>("Qnt");
            Lbl.Text = Aumentar.ToString();          
        }
    }
}

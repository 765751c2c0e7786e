/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in its XAML markup.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Prilarex.Views.Delivery
{
    public partial class PaymentView : ContentPage
    {
        public PaymentView()
        {
            // Builds the XAML-declared controls, which do not exist until this call.
            InitializeComponent();
        }

        public void Entry_Completed(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

#pragma warning disable 0618 // Controlamos a ordem, ignoramos o Xamarin que ainda diz que é obsoleto quando não é

namespace Prilarex.Views
{
    public partial class DiscountCouponsBarCodePageView : ContentPage
    {
        public DiscountCouponsBarCodePageView()
        {
            // Creates the XAML-declared controls, so any code using them must follow this call.
            InitializeComponent();            
        }
    }
}

/*
 * Xamarin.Forms content page whose layout is compiled from its XAML and loaded when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrderView : ContentPage
	{
		public OrderView ()
		{
			InitializeComponent ();
		}
	}
}

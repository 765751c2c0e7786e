/*
 * Code-behind for a XAML page that builds its controls and stops its history list from staying
 * highlighted after a tap.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderHistoryView : ContentPage
    {
        #region Methods

        public OrderHistoryView()
        {
            // Must run first, because it creates lstHistoricoPedido; subscribing before this call
            // would hit a null field.
            InitializeComponent ();
            // Resetting SelectedItem raises ItemSelected again with a null item, which just sets
            // null once more.
            this.lstHistoricoPedido.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };
        }

        #endregion
    }
}

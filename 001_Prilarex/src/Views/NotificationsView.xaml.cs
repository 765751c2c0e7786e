/*
 * Code-behind for a XAML page whose list of alerts never keeps a selected row.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsView : ContentPage
    {
  
        public NotificationsView()
        {
            // This must run first, because it builds the XAML elements and assigns lstAlertas,
            // which the next statement uses.
            InitializeComponent();

            // Clearing the selection right after each pick removes the highlight and lets the same
            // row be selected again.
            lstAlertas.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };

        }

  
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void IrListaCompras(object sender, EventArgs args)
        {
        }
    }
}

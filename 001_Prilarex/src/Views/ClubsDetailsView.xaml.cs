/*
 * Page whose constructor loads its XAML layout, then moves the gridImagem element 15 units up on
 * iOS and Android only.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubsDetailsView : ContentPage
    {
        public ClubsDetailsView()
        {
            // This must run before the switch, because it creates the gridImagem element that the
            // switch moves.
            InitializeComponent();

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    gridImagem.TranslationY = -15;
                    break;
                case Device.Android:
                    gridImagem.TranslationY = -15;
                    break;
            }
        }

    }
}

/*
 * Xamarin.Forms page with no logic beyond loading its XAML-defined layout.
 */
using Xamarin.Forms;

namespace Prilarex.Views
{
    public partial class RadarOfferView : ContentPage
    {
        public RadarOfferView()
        {
            // Builds the XAML controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a compiled-XAML page with no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubsAllView : ContentPage
    {
        public ClubsAllView()
        {
            // Builds the XAML layout; named controls exist only after this call.
            InitializeComponent();
        }
    }
}

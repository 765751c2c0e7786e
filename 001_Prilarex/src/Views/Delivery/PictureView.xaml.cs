/*
 * Code-behind for a content page whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PictureView : ContentPage
    {
        public PictureView()
        {
            // Named XAML controls stay null until this runs.
            InitializeComponent();
        }
    }
}

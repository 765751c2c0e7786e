/*
 * Backs a XAML page; the constructor only builds the page from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageCircle.Forms.Plugin.Abstractions;
using Prilarex.Behaviors;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Prilarex.CustomControls;

namespace Prilarex.Views
{
    public partial class ProfileView : ContentPage
    {
        public ProfileView()
        {
            // Builds the markup's elements, so named elements stay null until this runs.
            InitializeComponent();
        }
    }
}

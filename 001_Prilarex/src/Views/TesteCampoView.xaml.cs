/*
 * Page whose content comes only from its XAML, which the constructor loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    public partial class TesteCampoView : ContentPage
    {
        public TesteCampoView ()
        {
            InitializeComponent ();
        }
    }
}

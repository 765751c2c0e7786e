/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML.
 */
using Xamarin.Forms;

namespace Prilarex.Views
{
    public partial class LoginView : ContentPage
    {
        public LoginView ()
        {
            // Loads the paired XAML to build the page's controls.
            InitializeComponent ();
        }
    }
}

/*
 * Code-behind for a reusable view whose layout is defined in build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuItemTemplate : ContentView
    {
        public MenuItemTemplate()
        {
            // Creates the elements declared in the XAML; without it the view stays empty.
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    /// <summary>
    /// Loyalty page: greeting, points, savings and the purchases list.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FidelityView : ContentPage
    {
        public FidelityView()
        {
            InitializeComponent();
        }
    }
}

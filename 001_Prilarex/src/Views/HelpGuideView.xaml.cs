using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    /// <summary>
    /// The help guide shown after sign-up or sign-in; its button runs GoToMasterCommand.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpGuideView : ContentPage
    {
        public HelpGuideView()
        {
            InitializeComponent();
        }
    }
}

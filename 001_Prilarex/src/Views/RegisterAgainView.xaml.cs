using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterAgainView : ContentPage
    {
        public RegisterAgainView()
        {
            // Must run first, since it builds the XAML controls; btnVoltar is null before this
            // call.
            InitializeComponent();

            // The back button is shown on iOS and hidden on Android; on UWP and other platforms it
            // keeps whatever visibility the XAML gives it.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    btnVoltar.IsVisible = true;
                    break;
                case Device.Android:
                    btnVoltar.IsVisible = false;
                    break;
                case Device.UWP:
                    break;

            }
        }

        public void Voltar(object sender, EventArgs args)
        {
        }
    }
}

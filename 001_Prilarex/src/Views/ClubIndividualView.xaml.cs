/*
 * Builds the page from its XAML, then on iOS and Android moves the image grid up by 15 units;
 * other platforms keep the XAML position.
 */
using Xamarin.Forms;
using Prilarex.ViewModels;
using Xamarin.Essentials;
using System.Net.Http;

namespace Prilarex.Views
{
    public partial class ClubIndividualView : ContentPage
    {
        public ClubIndividualView()
        {
            // This must run first, because it creates gridImagem.
            InitializeComponent();

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    // A negative TranslationY draws the grid higher without changing the space
                    // layout gives it.
                    gridImagem.TranslationY = -15;
                    break;
                case Device.Android:
                    gridImagem.TranslationY = -15;
                    break;
                default:
                    break;
            }
        }
    }
}

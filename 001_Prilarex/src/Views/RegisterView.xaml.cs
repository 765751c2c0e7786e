/*
 * Builds the page's XAML layout, then shows btnSemCad on iOS and hides it on Android.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegisterView : ContentPage
	{
		public RegisterView()
		{
			InitializeComponent();

			// On any other platform neither case matches, so btnSemCad keeps the visibility its
			// XAML gives it.
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:

					btnSemCad.IsVisible = true;

					break;

				case Device.Android:

					btnSemCad.IsVisible = false;

					break;
			}
		}
	}
}

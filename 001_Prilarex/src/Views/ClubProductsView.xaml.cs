/*
 * Code-behind for the club products page; pressing search opens SearchClubsViewModel with the
 * typed term, through a new NavigationService made for each search.
 */
using System;
using Prilarex.Services.General;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubProductsView : ContentPage
    {
        public ClubProductsView()
        {
            InitializeComponent();
        }

        private async void Handle_SearchButtonPressed(object sender, EventArgs e)
        {
            // Null or empty text does nothing; whitespace-only text still navigates.
            if (string.IsNullOrEmpty(searchBarAnd.Text))
                return;
            await new NavigationService().NavigateToAsync<SearchClubsViewModel>(searchBarAnd.Text);
        }
    }
}

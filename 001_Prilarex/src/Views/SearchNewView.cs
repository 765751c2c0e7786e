using System;
using Prilarex.Contracts.Services.General;
using Prilarex.Services.General;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchNewView : ContentPage
    {
        private readonly INavigationService _navigationService;

        public SearchNewView()
        {
            InitializeComponent();
            _navigationService = new NavigationService();
        }

        /// <summary>
        /// A new term from the results opens a new search.
        /// </summary>
        private async void Handle_SearchButtonPressed(object sender, EventArgs e)
        {
            var pesquisa = ((SearchBar)sender).Text;
            if (!string.IsNullOrWhiteSpace(pesquisa))
                await _navigationService.NavigateToAsync<SearchNewViewModel>(pesquisa);
        }
    }
}

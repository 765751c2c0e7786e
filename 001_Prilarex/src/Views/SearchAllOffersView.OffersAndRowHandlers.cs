/*
 * Gives the search page's code access to its view model. Ofertas reads the list of the bound
 * SearchAllOffersViewModel, and the helpers run that view model's refresh and quantity commands.
 * The row handlers change a row's quantity or heart through Utils, acting on the control that
 * raised the event. The casts assume that BindingContext is a SearchAllOffersViewModel.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FFImageLoading.Svg.Forms;
using Prilarex.Helpers;
using Prilarex.ViewModels;
using Xamarin.Forms;
using static Prilarex.Models.SearchClass;

namespace Prilarex.Views
{
    /// <summary>
    /// The members the search page's code calls: its store, its offers and the rows' handlers.
    /// </summary>
    public partial class SearchAllOffersView : ContentPage
    {
        private int IdFilial;

        /// <summary>
        /// Read again on each use, so it follows a replaced BindingContext; a null context throws
        /// here.
        /// </summary>
        private ObservableCollection<ProdutoSearch> Ofertas => ((SearchAllOffersViewModel)BindingContext).ProdutosSearchEnc;

        /// <summary>
        /// The page's saved store, e.g. "LJ1".
        /// </summary>
        public class Preferences
        {
            public string store;
        }

        private Task LoadOffers()
        {
            (BindingContext as SearchAllOffersViewModel)?.RefreshCommand.Execute(null);
            // The returned task is already complete, so awaiting LoadOffers does not wait for any
            // work the refresh command starts.
            return Task.CompletedTask;
        }

        private void opacity()
        {
            // Toggles opacity: 0.5 becomes 1, and 1 becomes 0.5.
            lstView.Opacity = lstView.Opacity < 1 ? 1 : 0.5;
        }

        /// <summary>
        /// The index must be within Ofertas, or the indexer throws; the row at that index is passed
        /// to the command.
        /// </summary>
        private void MenosMais(int indice)
        {
            ((SearchAllOffersViewModel)BindingContext).DiminuiCommand1.Execute(Ofertas[indice]);
        }

        private void MaisMenos(int indice)
        {
            ((SearchAllOffersViewModel)BindingContext).AumentarCommand1.Execute(Ofertas[indice]);
        }

        private void BtnDiminuir1_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, -1);

        private void BtnAumentar1_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, 1);

        private void BtnDiminuir2_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, -1);

        private void BtnAumentar2_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, 1);

        private void Like1(object sender, EventArgs e) => Utils.ToggleLike((SvgCachedImage)sender);

        private void Like2(object sender, EventArgs e) => Utils.ToggleLike((SvgCachedImage)sender);
    }
}

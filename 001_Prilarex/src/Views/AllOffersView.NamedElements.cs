/*
 * Connects the page's XAML by hand. __InitComponentRuntime loads the markup for this type, then
 * looks up each named element and stores it in a field for the page's code. RowTemplateLoader
 * builds the list's rows by calling back into the page's CreateOfferCell.
 */
using Prilarex.Interfaces;
using Xamarin.Forms;

namespace Prilarex.Views
{
    /// <summary>
    /// The page's named elements, its runtime XAML load and its list's row template.
    /// </summary>
    public partial class AllOffersView : ContentPage
    {
        private Grid header1;
        private Image imgBanner;
        private Grid gridSearchAnd;
        private SearchBar searchBarAnd;
        private VoiceButton voiceButton;
        private Grid gridSearchiOS;
        private SearchBar searchBariOS;
        private Button nameButtonStart;
        private ListView lstView;
        private Label semProduto;

        private void __InitComponentRuntime()
        {
            // The lookups must come after the load, since FindByName only finds names that the
            // loaded XAML registered; a name it lacks leaves its field null.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AllOffersView));
            header1 = this.FindByName<Grid>("header1");
            imgBanner = this.FindByName<Image>("imgBanner");
            gridSearchAnd = this.FindByName<Grid>("gridSearchAnd");
            searchBarAnd = this.FindByName<SearchBar>("searchBarAnd");
            voiceButton = this.FindByName<VoiceButton>("voiceButton");
            gridSearchiOS = this.FindByName<Grid>("gridSearchiOS");
            searchBariOS = this.FindByName<SearchBar>("searchBariOS");
            nameButtonStart = this.FindByName<Button>("nameButtonStart");
            lstView = this.FindByName<ListView>("lstView");
            semProduto = this.FindByName<Label>("semProduto");
        }

        private sealed class RowTemplateLoader
        {
            public AllOffersView root;
            public object[] parentValues;

            /// <summary>
            /// Each call returns a new cell built by the page that owns the loader.
            /// </summary>
            public object LoadDataTemplate() => root.CreateOfferCell();
        }
    }
}

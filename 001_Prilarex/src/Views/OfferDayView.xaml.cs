/*
 * Code-behind for a page that shows daily offers in a carousel. Button handlers read the offer
 * from the sender's BindingContext, then either save it to the local shopping list or share its
 * text. The carousel's PositionSelected and Scrolled events share _currentIndex and
 * _wrapper.SlidePosition. Scrolling uses them to set the page background colour and the Position
 * offset of the visible offer and its neighbour.
 */
using System;
using System.Collections.Generic;
using Prilarex.ViewModels;
using Prilarex.Services.OfferDay;
using Xamarin.Forms;
using System.Linq;
using Autofac;
using static Prilarex.Models.OfertasDiaClass;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using CarouselView.FormsPlugin.Abstractions;
using Prilarex.Services.Delivery;
using ScrolledEventArgs = CarouselView.FormsPlugin.Abstractions.ScrolledEventArgs;
using Prilarex.Sqlite.Models;
using Xamarin.Essentials;

namespace Prilarex.Views
{
    public partial class OfferDayView : ContentPage
    {
        public List<OfertasDiaClasses> produtosList;

        public Wrapper _wrapper { get; set; }

        public string PriceNormalLine;

        /// <summary>
        /// Index of the selected carousel page. Set in Handle_PositionSelected and used as the base
        /// for every scroll calculation.
        /// </summary>
        private int _currentIndex;

        private readonly IOfferDay offerDayService;

        private readonly IDialogService _dialogService;

        private readonly IShoppingCart _shoppingCartService;

        public List<OfertasDiaClasses> Items
        {
            get;
            set;
        }

        public List<OfertasDiaClasses> TodasOfertas = new List<OfertasDiaClasses>();

        public string WidthImageOut;

        public string HeightImageOut;

        public bool VisibilityPrecoNormalBool;

        /// <summary>
        /// Colours indexed by hundredths of a carousel page, so index = page * 100 + scroll
        /// percentage.
        /// </summary>
        private List<Color> _backgroundColors;

        public OfferDayView()
        {
            _backgroundColors = new List<Color>();
            InitializeComponent();

            _wrapper = new Wrapper();
            Items = new List<OfertasDiaClasses>();
        }

        public async void AddShopList(object sender, EventArgs args)
        {
            // The button's BindingContext is the offer it belongs to, so the handler needs no
            // index lookup.
            var oferta = (OfertasDiaClasses)((BindableObject)sender).BindingContext;
            await App.ShopRepository.AddNewProductAsync(new ListShop
            {
                Name = oferta.Nome,
                Quantity = "1",
                CodeNumber = oferta.Codigo,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = oferta.Foto
            });
            UserDialogs.Instance.Toast("Adicionado a Lista de Compras!");
        }

        private async void ShareOffer(object sender, EventArgs e)
        {
            var oferta = (OfertasDiaClasses)((BindableObject)sender).BindingContext;
            await Share.RequestAsync(new ShareTextRequest { Text = oferta.Compartilhar });
        }

        public void Handle_PositionSelected(object sender, PositionSelectedEventArgs e)
        {
            _currentIndex = e.NewValue;
            // Resets the slide offset so the next scroll starts from the newly selected page.
            _wrapper.SlidePosition = 0;
        }

        public void Handle_Scrolled(object sender, ScrolledEventArgs e)
        {
            var index = 0;

            // Example: at page 2, scrolling right with NewValue 30 gives 230, and scrolling left
            // gives 170. With no direction the index stays 0.
            if (e.Direction == ScrollDirection.Right)
                index = (int)((_currentIndex) * 100 + e.NewValue);
            else if (e.Direction == ScrollDirection.Left)
                index = (int)((_currentIndex) * 100 - e.NewValue);

            // Out-of-range indexes are clamped to the first or last colour.
            if (index > _backgroundColors.Count - 1)
                page.BackgroundColor = _backgroundColors.Last();
            else if (index < 0)
                page.BackgroundColor = _backgroundColors.First();
            else
                page.BackgroundColor = _backgroundColors[index];

            _wrapper.SlidePosition = e.NewValue;

            if (e.Direction == ScrollDirection.Right)
            {
                // Scrolling right by 30 moves the current item to -30 and the next item to 70. The
                // next item is skipped on the last page.
                Items[_currentIndex].Position = -_wrapper.SlidePosition;
                if (_currentIndex < Items.Count - 1)
                    Items[_currentIndex + 1].Position = 100 - _wrapper.SlidePosition;
            }
            else if (e.Direction == ScrollDirection.Left)
            {
                // Scrolling left by 30 moves the current item to 30 and the previous item to -70.
                // The previous item is skipped on page 0.
                Items[_currentIndex].Position = _wrapper.SlidePosition;
                if (_currentIndex > 0)
                    Items[_currentIndex - 1].Position = -100 + _wrapper.SlidePosition;
            }
        }
    }
}

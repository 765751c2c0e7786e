/*
 * Backs a popup that adds one named product to the local SQLite shopping list with a chosen
 * quantity. Quantidade starts at 1; Aumentar raises it, and Diminuir lowers it but never below 1.
 * Adicionar saves a ListShop entry through App.ShopRepository, closes every open popup, shows a
 * toast and then sends the "RefreshLista" message to subscribers. Cancelar only closes the popups.
 * Nome and Codigo are bound from outside, and an empty Nome makes Adicionar do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Prilarex.Models.CachesClass.Caches;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.ShopList;
using Prilarex.Sqlite.Models;
using Prilarex.Sqlite.ShopListRepository;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using static Rg.Plugins.Popup.Extensions.NavigationExtension;
using Acr.UserDialogs;

namespace Prilarex.ViewModels
{
    public class PopUpListaComprasViewModel : BaseViewModel
    {
        private readonly BaseService baseService;
        private readonly IShopList _shopListService;
        public List<ProdutoListaComprasCache> listaCompras;

        private string _nome;
        private int _quantidade;
        private string _codigo;
        private string _subtract;
        private string _plus;


        public static ShopRepository ProductsRepo { get; private set; }

        /// <summary>
        /// Set only by ConfirmAddOneParameter, which also shows it in an alert.
        /// </summary>
        public string ParameterResultEntry { get; private set; }

        public string Subtract
        {
            get
            {
                return _subtract;
            }
            set
            {
                SetValue(ref _subtract, value);
            }
        }
        public string Plus
        {
            get
            {
                return _plus;
            }
            set
            {
                SetValue(ref _plus, value);
            }

        }
        public string Nome
        {
            get
            {
                return _nome;
            }
            set
            {
                SetValue(ref _nome, value);
            }

        }

        public int Quantidade
        {
            get
            {
                return _quantidade;
            }
            set
            {
                SetValue(ref _quantidade, value);
            }

        }

        public string Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                SetValue(ref _codigo, value);
            }
        }

        public PopUpListaComprasViewModel()
        {
            _shopListService = new ShopListService();
            baseService = new BaseService();
            Quantidade = 1;
        }

        public ICommand Diminuir => new RelayCommand(Decrease);
        public ICommand Aumentar => new RelayCommand(Increase);
        public ICommand Cancelar => new RelayCommand(CancelAdd);
        public ICommand Adicionar => new RelayCommand(ConfirmAdd);



        private void Increase()
        {
            //Adiciona +1
            Quantidade += 1;

        }

        /// <summary>
        /// Keeps a floor of 1: from 3 a tap gives 2, from 1 it stays 1, and a value below 1 set
        /// from outside is left unchanged.
        /// </summary>
        private void Decrease()
        {
            //Diminui -1
            if (Quantidade == 1)
            {
                Quantidade = 1;
            }
            if (Quantidade >= 2)
            {
                Quantidade -= 1;
            }
        }


        /// <summary>
        /// The quantity is stored as a string and the image is always the placeholder. Saving is
        /// awaited before the popups close, and RefreshLista is sent last, after the entry exists.
        /// </summary>
        private async void ConfirmAdd()
        {

            var addName = Nome;


            // A null or empty Nome skips the whole add and leaves the popup open.
            if (!string.IsNullOrEmpty(addName))
            {

                var newShop = new ListShop
                {
                    Name = addName,
                    Quantity = Quantidade.ToString(),
                    CodeNumber = Codigo,
                    Imagem_check = "checkboxvazioverde.svg",
                    ProductImage = "nophotoproduto.png"
                };

                await App.ShopRepository.AddNewProductAsync(newShop);

                await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(null);
                
                UserDialogs.Instance.Toast("Produto adicionado na lista de compras", TimeSpan.FromSeconds(1));

                MessagingCenter.Send<object>(this, "RefreshLista");

            }
        }

        /// <summary>
        /// Closes the top modal page of the main page, then sends the same RefreshLista message as
        /// ConfirmAdd.
        /// </summary>
        private async void RefreshListaManual()
        {
           await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
          MessagingCenter.Send<object>(this, "RefreshLista");
            
        }
        /// <summary>
        /// Stores the name in ParameterResultEntry and shows it in an alert without awaiting the
        /// alert.
        /// </summary>
        private void ConfirmAddOneParameter(string nome)
        {

            ParameterResultEntry = nome;

            Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Adicionar produto ", ParameterResultEntry, "OK");

        }

        private async void CancelAdd()
        {
            //Fecha o Popup

            await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(null);
        }
    }
}

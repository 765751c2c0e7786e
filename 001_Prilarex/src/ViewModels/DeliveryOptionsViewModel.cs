/*
 * Offers the two ways to get a delivery order, pickup at a store or delivery to a home address,
 * and moves on to the address or payment pages. Both choices live in one DeliveryCartOptions item
 * built in the constructor with fixed text.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Prilarex.ViewModels
{
    public class DeliveryOptionsViewModel : ViewModelBase
    {

        #region props

        private ObservableCollection<DeliveryCartOptions> _optionsDelivery;

        public ObservableCollection<DeliveryCartOptions> OptionsDelivery
        {
            get => _optionsDelivery;
            set => SetValue(ref _optionsDelivery, value);
        }

        #endregion props

        #region properties

        public ICommand ChoiceShopCommand => new RelayCommand<string>(ChoiceShopMethod);
        public ICommand ChoiceAddressCommand => new RelayCommand<string>(ChoiceAddressMethod);
        /// <summary>
        /// The command parameter is a string from the view; UpdateAddressPage does not read it.
        /// </summary>
        public ICommand UpdateAddressCommand => new RelayCommand<string>(UpdateAddressPage);

        public ICommand SelectedPaymentMethodCommand => new RelayCommand(PaymentMethodPage);

        #endregion properties

        #region Constructors

        public DeliveryOptionsViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService) : base(connectionService, navigationService, dialogService)
        {

            OptionsDelivery = new ObservableCollection<DeliveryCartOptions>();

            // One item carries both options through the paired fields Id1/TextOptions1/AddressShop
            // and Id2/TextOptions2/AddressHome, so the collection has a single entry.
            OptionsDelivery.Add(new DeliveryCartOptions
            {
                Id1 = "1",
                TextOptions1 = "Retirar na Loja Modelo",
                AddressShop = "Loja Modelo Av. Central, 000, Cidade Exemplo - UF",

                Id2 = "2",
                TextOptions2 = "Entregar em Casa",
                AddressHome = "Rua das Flores, 10, Cidade Exemplo - UF"
            });

        }

        #endregion Constructors

        #region

        void ChoiceShopMethod(string obj)
        {

        }

        async void ChoiceAddressMethod(string obj)
        {
        }

        async void UpdateAddressPage(string obj)
        {
            // The page opens AddressCompleteViewModel with no data, whichever string was passed
            // in.
            await _navigationService.NavigateToAsync<AddressCompleteViewModel>();
        }

        async void PaymentMethodPage()
        {
            // Opens the payment method page; nothing about the chosen option is passed to it.
            await _navigationService.NavigateToAsync<PaymentMethodViewModel>();
        }

        #endregion

    }
}

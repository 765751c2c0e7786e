/*
 * Loads the user's discount coupons from the server, colors each one by status and lists them, and
 * opens a coupon's detail page when one is tapped. The constructor starts the first load, and
 * pull-to-refresh runs the same method. Both write the shared DiscountCoupons collection,
 * CuponsHeader and Visivel. Each listed Cupon is a new object with the campaign's name, type and
 * value copied onto it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.DiscountCoupons;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace Prilarex.ViewModels
    {
    public class DiscountCouponsPageViewModel : ViewModelBase
    {

        #region fields

        private readonly IDiscountCoupons _discountcoupons;
        private readonly BaseService baseService = new BaseService();

        bool isRefreshing;
        public string _cuponsHeader;
        /// <summary>
        /// Visivel is text, "true" or "false", not a bool; it becomes "true" only when the server's
        /// Message is not "true".
        /// </summary>
        public string _visivel;

        ObservableCollection<Cupon> listCupons;

        #endregion fields

        #region properties

        /// <summary>
        /// Tapping a coupon passes it to VaiParaDiscountCouponsBarCode; a new RelayCommand is
        /// created each time the property is read.
        /// </summary>
        public ICommand DiscountCouponsCommand => new RelayCommand<Cupon>(VaiParaDiscountCouponsBarCode);
        public ICommand RefreshCommand => new RelayCommand(CarregarDiscountCoupons);
        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                SetValue(ref isRefreshing, value);
            }
        }

        public string CuponsHeader
        {
            get => _cuponsHeader;
            set => SetValue(ref _cuponsHeader, value);
        }

        public string Visivel
        {
            get => _visivel;
            set => SetValue(ref _visivel, value);
        }

        public ObservableCollection<Cupon> DiscountCoupons
        {
            set
            {
                SetValue(ref listCupons, value);
            }
            get
            {
                return listCupons;
            }
        }

        #endregion properties

        #region constructors

        public DiscountCouponsPageViewModel(IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
            IDiscountCoupons discountcoupons) : base(connectionService, navigationService, dialogService)
        {

            _discountcoupons = discountcoupons;

            // The collection is created before the load because CarregarDiscountCoupons clears it
            // and adds to it.
            DiscountCoupons = new ObservableCollection<Cupon>();

            // CarregarDiscountCoupons is async void, so the constructor returns at its first await
            // and the coupons arrive later.
            CarregarDiscountCoupons();
        }

        #endregion constructors

        /// <summary>
        /// Called from the constructor and from pull-to-refresh; each answer replaces the coupons
        /// shown, and a coupon whose Id is already listed in it is added once.
        /// </summary>
        public async void CarregarDiscountCoupons()
        {

            IsRefreshing = true;

            // The list request goes to the global base URL plus "retorna_cupons", with the global
            // id_criptGlobal value.
            var discountcoupons = await _discountcoupons.GetAllAsync(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_cupons", GlobalClasses.GlobalVariablesClass.id_criptGlobal);

            // A failed request keeps the coupons shown and tells the error; an answer replaces them.
            if (discountcoupons == null)
            {
                await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
            }
            else if (discountcoupons.Message == "true")
            {
                DiscountCoupons.Clear();

                List<Cupon> all = discountcoupons.Cupons;

                // CuponsHeader takes the server's TotalCupons text and is also copied into every
                // coupon added below.
                CuponsHeader = discountcoupons.TotalCupons;
                // Visivel becomes "false" for any "true" answer, even one with no coupons in it.
                Visivel = "false";

                foreach (Cupon coup in all)
                {
                    // Each coupon must carry its campanha, since its name, type and value are read
                    // before the duplicate check; a null campanha throws here.
                    Campanha campan = coup.campanha;

                    string nome = campan.Nome;
                    string tipo = campan.Tipo;
                    string valor = campan.Valor;
                    
                    // All is true on an empty list, so the first coupon always goes in; with Ids
                    // A, B, A only A and B are added, and the later A is dropped.
                    if (DiscountCoupons.All(b => b.Id != coup.Id))
                    {

                        // The status picks the color: "Disponível" is green, "Utilizado" red and
                        // "Expirado" blue; any other status keeps the Cor the server object
                        // already had.
                        if (coup.Status_Cupom == "Disponível")
                        {
                            coup.Cor = Color.Green;
                        }

                        if (coup.Status_Cupom == "Utilizado")
                        {
                            coup.Cor = Color.Red;
                        }

                        if (coup.Status_Cupom == "Expirado")
                        {
                            coup.Cor = Color.Blue;
                        }

                        // A new Cupon is added rather than coup itself, with the campaign fields
                        // moved onto it; fields of coup not named here are not carried over.
                        DiscountCoupons.Add(new Cupon
                        {
                            Data = coup.Data,
                            Id = coup.Id,
                            Data_Expiracao = coup.Data_Expiracao,
                            Id_Campanha = coup.Id_Campanha,
                            Status_Cupom = coup.Status_Cupom,
                            Nome = nome,
                            Tipo = tipo,
                            Valor = valor,
                            CuponsHeader = CuponsHeader,
                            Cor = coup.Cor
                        });

                    }

                }
            }
            else
            {
                // Any Message other than "true" empties the list and shows a count of "0".
                DiscountCoupons.Clear();
                CuponsHeader = "0";
                Visivel = "true";
            }

            // This line is reached after all three branches, so the refresh indicator stops even
            // when the request failed.
            IsRefreshing = false;

        }

        public async void VaiParaDiscountCouponsBarCode(Cupon cupon)
        {
                // A null coupon opens DiscountCouponsNoPageViewModel instead of the detail page,
                // whose InitializeAsync reads the Cupon it is given.
                if (cupon != null)
                {
                    await _navigationService.NavigateToAsync<DiscountCouponsBarCodePageViewModel>(cupon);
                }
                else
                {
                    await _navigationService.NavigateToAsync<DiscountCouponsNoPageViewModel>();
                }
        }

    }
}

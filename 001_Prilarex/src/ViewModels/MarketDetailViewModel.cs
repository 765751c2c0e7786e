/*
 * Holds the display fields of one market for a detail screen. InitializeAsync receives the market
 * as an untyped object, casts it and fills bindable string properties, each of which notifies
 * through the base class SetValue. A missing photo falls back to a bundled image name, and the
 * active flag becomes an open or closed label. Once every field is set, the market is published
 * through MessagingCenter so that a subscriber can use it. The OpenSite command opens the stored
 * site address when it is an absolute URI.
 */
using Prilarex.Contracts.Services.General;
using static Prilarex.Models.MercadosClass;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class MarketDetailViewModel : ViewModelBase
    {
        string _marketImage;
        public string MarketImage
        {
            get => _marketImage;
            set => SetValue(ref _marketImage, value);
        }

        string _nameMarket;
        public string NameMarket
        {
            get => _nameMarket;
            set => SetValue(ref _nameMarket, value);
        }

        string _statusMarket;
        public string StatusMarket
        {
            get => _statusMarket;
            set => SetValue(ref _statusMarket, value);
        }

        string _url;
        public string Url
        {
            get => _url;
            set => SetValue(ref _url, value);
        }

        string _mondayToFriday;
        public string MondayToFriday
        {
            get => _mondayToFriday;
            set => SetValue(ref _mondayToFriday, value);
        }

        string _saturday;
        public string Saturday
        {
            get => _saturday;
            set => SetValue(ref _saturday, value);
        }

        string _sunday;
        public string Sunday
        {
            get => _sunday;
            set => SetValue(ref _sunday, value);
        }
        string _offDay;
        public string OffDay
        {
            get => _offDay;
            set => SetValue(ref _offDay, value);
        }

        string _emailMarket;
        public string EmailMarket
        {
            get => _emailMarket;
            set => SetValue(ref _emailMarket, value);
        }

        string _phoneMarket;
        public string PhoneMarket
        {
            get => _phoneMarket;
            set => SetValue(ref _phoneMarket, value);
        }

        string _addressMarket;
        public string AddressMarket
        {
            get => _addressMarket;
            set => SetValue(ref _addressMarket, value);
        }

        string _cityMarket;
        public string CityMarket
        {
            get => _cityMarket;
            set => SetValue(ref _cityMarket, value);
        }

        /// <summary>
        /// Expression-bodied, so every read of OpenSite builds a new RelayCommand; all of them call
        /// GoToSite.
        /// </summary>
        public ICommand OpenSite => new RelayCommand(GoToSite);

        public MarketDetailViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService) : base(connectionService, navigationService, dialogService)
        {

        }

        public override async Task InitializeAsync(object data)
        {
            // A null argument yields null and is skipped below, while an object of another type
            // throws InvalidCastException here.
            Mercado mercado = (Mercado)data;

            if (mercado != null)
            {
                // A null or empty photo gives the bundled facade image name instead.
                if (!string.IsNullOrEmpty(mercado.Foto))
                {
                    MarketImage = mercado.Foto;
                }
                else
                {
                    MarketImage = "brivetrofachada.png";
                }

                NameMarket = mercado.Nome;

                // Only a false Ativo shows Fechado; any other value shows Aberto.
                if (mercado.Ativo == false)
                {
                    StatusMarket = "Fechado";
                }
                else
                {
                    StatusMarket = "Aberto";
                }

                Url = mercado.Site;
                // MondayToFriday is filled from the Segunda field alone.
                MondayToFriday = mercado.Segunda;
                Saturday = mercado.Sabado;
                Sunday = mercado.Domingo;
                OffDay = mercado.Feriados;
                EmailMarket = mercado.Email;
                PhoneMarket = mercado.Telefone;
                AddressMarket = mercado.Endereco;
                CityMarket = mercado.Cidade;

                // Sent last, with the market as sender and no argument, so subscribers to
                // PinMapMarket for Mercado get the fully read market.
                MessagingCenter.Send<Mercado>(mercado, "PinMapMarket");
            }
        }

        /// <summary>
        /// Reads Url at execution time, so it uses whatever InitializeAsync last stored.
        /// </summary>
        void GoToSite()
        {
            // Only a site that is an absolute URI opens; a missing or relative one does nothing.
            if (Uri.TryCreate(Url, UriKind.Absolute, out var site))
            {
                // Hands the parsed absolute URI to the platform to open.
                Device.OpenUri(site);
            }
        }
    }
}

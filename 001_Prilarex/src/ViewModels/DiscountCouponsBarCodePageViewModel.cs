/*
 * Shows one discount coupon in detail, with its campaign data and a QR code link. Navigation hands
 * InitializeAsync the Cupon that was tapped, and its Id is sent to the coupon service. When the
 * answer's Message is "true", the coupon and campaign fields are copied into bindable properties;
 * any other answer leaves them as they were.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Prilarex.Services.DiscountCouponsBarCode;
using Prilarex.ViewModels.Base;
using System.Threading.Tasks;

namespace Prilarex.ViewModels
{
    public class DiscountCouponsBarCodePageViewModel : ViewModelBase

    {
        #region fields

        /// <summary>
        /// Injected coupon service; in this class it is the only source of the detail shown.
        /// </summary>
        private readonly IDiscountCouponsBarCode _discountcouponsbarcode;

        private Cupon _encarteSelected;
        /// <summary>
        /// idCupon holds the Id of the coupon passed in and is sent with the request below.
        /// </summary>
        public string idCupon;

        public string _nomecupom;
        public string _valorcupom;
        public string _statuscupom;
        public string _data;
        public string _dataexpiracao;
        public string _linkqrcode;
        public string _estabelecimento;
        public string _endereco;
        public string _observacao;

        #endregion fields

        #region properties

        public Cupon EncarteIdSelected
        {
            get => _encarteSelected;
            set => SetValue(ref _encarteSelected, value);
        }

        public string NomeCupom
        {
            get => _nomecupom;
            set => SetValue(ref _nomecupom, value);
        }

        public string ValorCupom
        {
            get => _valorcupom;
            set => SetValue(ref _valorcupom, value);
        }

        public string StatusCupom
        {
            get => _statuscupom;
            set => SetValue(ref _statuscupom, value);
        }

        public string Data
        {
            get => _data;
            set => SetValue(ref _data, value);
        }

        public string DataExpiracao
        {
            get => _dataexpiracao;
            set => SetValue(ref _dataexpiracao, value);
        }

        public string LinkQrCode
        {
            get => _linkqrcode;
            set => SetValue(ref _linkqrcode, value);
        }

        public string Estabelecimento
        {
            get => _estabelecimento;
            set => SetValue(ref _estabelecimento, value);
        }

        public string Endereco
        {
            get => _endereco;
            set => SetValue(ref _endereco, value);
        }

        public string Observacao
        {
            get => _observacao;
            set => SetValue(ref _observacao, value);
        }

        #endregion properties

        #region constructors

        public DiscountCouponsBarCodePageViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
        IDiscountCouponsBarCode discountcouponsbarcode) : base(connectionService, navigationService, dialogService)

        {
            _discountcouponsbarcode = discountcouponsbarcode;
        }

        #endregion constructors

        public async override Task InitializeAsync(object data)
        {
            // data must be a Cupon: another type makes the cast throw InvalidCastException, and
            // null makes the read of Id throw NullReferenceException.
            EncarteIdSelected = (Cupon)data;

            idCupon = EncarteIdSelected.Id;

            await CarregarDiscountCouponsBarCode(idCupon);
        }

        private async Task CarregarDiscountCouponsBarCode(string IdCupon)
        {

            // The request URL is the global base URL followed by "retorna_cupom", sent with the
            // global id_criptGlobal value and the coupon Id.
            var discountcouponsbarcode = await _discountcouponsbarcode.GetAllDiscountBarCodeOld(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_cupom", GlobalClasses.GlobalVariablesClass.id_criptGlobal, IdCupon);

            // Message is compared as the text "true"; for any other value no property is set, so
            // the page keeps blank or earlier values.
            if (discountcouponsbarcode.Message == "true")
            {
                // Result is cast to CupomData, so a "true" answer must carry that type or the cast
                // throws.
                var cupom = (DiscountCouponsBarCodeClass.CupomData)discountcouponsbarcode.Result;

                Data = cupom.Data;
                DataExpiracao = cupom.Data_Expiracao;
                NomeCupom = cupom.Campanha.Nome;
                ValorCupom = cupom.Campanha.Valor;
                Estabelecimento = cupom.Campanha.Estabelecimento;
                Endereco = cupom.Campanha.Endereco;
                Observacao = cupom.Campanha.Observacao;
                // The QR link comes from the response itself, not from the coupon data.
                LinkQrCode = discountcouponsbarcode.LinkQR;

            }
        }

    }
}

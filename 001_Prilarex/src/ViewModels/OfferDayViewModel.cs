/*
 * Loads the day's special offers into an observable collection for the view, after a connectivity
 * check. InitializeAsync stops at the first failure, and in each case the collection is left as it
 * was: no connection shows a toast, and a null result or a Mensagem other than "true" shows a
 * dialog. On success, each product's price text is split into the parts before and after the
 * comma, and then the product is appended.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Services.OfferDay;
using Prilarex.ViewModels.Base;
using static Prilarex.Models.OfertasDiaClass;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The day's offers for OfferDayView's carousel, with the price split at the comma as the view
    /// shows it. Adding to the list and sharing are the view's handlers.
    /// </summary>
    public class OfferDayViewModel : ViewModelBase
    {
        private readonly IOfferDay _offerDayService;
        private ObservableCollection<OfertasDiaClasses> ofertasDia;

        public ObservableCollection<OfertasDiaClasses> OfertasDia
        {
            get => ofertasDia;
            set => SetValue(ref ofertasDia, value);
        }

        public OfferDayViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService,
            IOfferDay offerDayService) : base(connectionService, navigationService, dialogService)
        {
            _offerDayService = offerDayService;
            // Created here so the view binds to a non-null collection before InitializeAsync runs;
            // InitializeAsync only appends, so a second call adds the offers again.
            OfertasDia = new ObservableCollection<OfertasDiaClasses>();
        }

        public override async Task InitializeAsync(object data)
        {
            var connResult = await _connectionService.CheckConnection();
            if (!connResult.IsSuccess)
            {
                _dialogService.ShowToast("Sem Conexão com a Internet !");
                return;
            }

            // The endpoint is the global base URL plus the service name, sent with
            // Settings.IdCripCad.
            var result = await _offerDayService.GetAllListaDia(GlobalVariablesClass.urlPrilarex + "retorna_ofertas_especiais", Settings.IdCripCad);
            if (result == null)
            {
                await _dialogService.ShowMessage("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde");
                return;
            }
            // The server marks success with the string "true"; any other value shows the result's
            // Retorno text.
            if (result.Mensagem != "true")
            {
                await _dialogService.ShowMessage("Ops!", result.Retorno);
                return;
            }

            foreach (var oferta in result.Produtos)
            {
                // Example: "R$ 12,90" loses "R$" and its spaces and splits into "12" and "90"; a
                // null price becomes an empty string, so AntesVirgula is empty.
                var preco = (oferta.Preco ?? string.Empty).Replace("R$", string.Empty).Trim().Split(',');
                oferta.AntesVirgula = preco[0];
                // A price with no comma, such as "R$ 5", gets "00" as its cents.
                oferta.DepoisVirgula = preco.Length > 1 ? preco[1] : "00";
                OfertasDia.Add(oferta);
            }
        }
    }
}

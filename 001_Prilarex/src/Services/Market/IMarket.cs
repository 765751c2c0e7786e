/*
 * Declares asynchronous market calls that all resolve to a Response. Three of them take latitude
 * and longitude as strings, while AddMarket takes a list of strings instead.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Market
{
    public interface IMarket
    {
        Task<Response> GetMarkets(string urlBase, string idCript, string latitude, string longitude);

        Task<Response> GetMarketsLocation(string urlBase, string idCript, string latitude, string longitude);

        Task<Response> AddMarket(string urlBase, List<string> dadoMercado, string id_cripts);

        Task<Response> MarketsAll(string urlBase, string idCript, string latitude, string longitude);
    }
}

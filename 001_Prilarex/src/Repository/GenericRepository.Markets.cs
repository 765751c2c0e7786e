/*
 * Lists markets near a position and records the customer's chosen market, each returning null on
 * failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Repository
{
    /// <summary>
    /// Markets: the list (retorna_mercados) and the customer's chosen market (seleciona_mercados).
    /// </summary>
    public partial class GenericRepository
    {
        public Task<Response> GetMarkets(string urlBase, string idCript, string latitude, string longitude) =>
            PostResponseAsync<MercadosClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Result = r, MarketCollection = r.Mercados },
                ("id_cript", idCript), ("latitude", latitude), ("longitude", longitude));

        /// <summary>
        /// Sends the same request and uses the same mapping as GetMarkets.
        /// </summary>
        public Task<Response> GetMarketsLocation(string urlBase, string idCript, string latitude, string longitude) =>
            GetMarkets(urlBase, idCript, latitude, longitude);

        /// <summary>
        /// Sends id_cript first, then one dadoMercado field per list entry, so ["3","7"] posts
        /// dadoMercado=3 and dadoMercado=7. A null list throws here while the arguments are built,
        /// outside the try that would turn the failure into null.
        /// </summary>
        public Task<Response> AddMarket(string urlBase, List<string> dadoMercado, string id_cripts) =>
            PostResponseAsync<MercadosClass.Mercado>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Result = r },
                new[] { ("id_cript", id_cripts) }.Concat(dadoMercado.Select(id => ("dadoMercado", id))).ToArray());
    }
}

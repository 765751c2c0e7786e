/*
 * Finds markets near a position by passing the base URL, customer id, latitude and longitude to a
 * GenericRepository the instance creates.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Market
{
    /// <summary>
    /// Markets, forwarded to the repository. Only the called members are written.
    /// </summary>
    public class MarketService : IMarket
    {
        private readonly IGenericRepository _genericRepository;

        public MarketService()
        {
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// Latitude and longitude travel as strings, so their format is whatever the caller
        /// produced. The repository's Response and any exception come back unchanged.
        /// </summary>
        public Task<Response> GetMarkets(string urlBase, string idCript, string latitude, string longitude) =>
            _genericRepository.GetMarkets(urlBase, idCript, latitude, longitude);

        public Task<Response> GetMarketsLocation(string urlBase, string idCript, string latitude, string longitude) => throw new NotImplementedException();
        public Task<Response> AddMarket(string urlBase, List<string> dadoMercado, string id_cripts) => throw new NotImplementedException();
        public Task<Response> MarketsAll(string urlBase, string idCript, string latitude, string longitude) => throw new NotImplementedException();
    }
}

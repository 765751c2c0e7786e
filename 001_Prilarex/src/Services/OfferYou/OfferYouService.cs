/*
 * Fetches the customer's offers through a GenericRepository created per instance.
 */
using System;
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.OfferYou
{
    /// <summary>
    /// The offers for the customer, forwarded to the repository. Only GetPersonOfferOld is called.
    /// </summary>
    public class OfferYouService : IOfferYou
    {
        private readonly IGenericRepository _genericRepository;

        public OfferYouService()
        {
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// The Old method is the one backed by the repository: it calls the repository's
        /// GetPersonOffer. This class's own GetPersonOffer does not reach the repository.
        /// </summary>
        public Task<Response> GetPersonOfferOld(string urlBase, string id_cript) =>
            _genericRepository.GetPersonOffer(urlBase, id_cript);

        public Task<Response> GetPersonOffer(string urlBase, string id_cript) => throw new NotImplementedException();
        public Task<Response> PostActiveOffer(string urlBase, string id_cript, string id_offer) => throw new NotImplementedException();
        public Task<Response> PostActiveOfferOld(string urlBase, string id_cript, string id_offer) => throw new NotImplementedException();
    }
}

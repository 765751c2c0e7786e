/*
 * Forwards the offer listing and offer search to a GenericRepository built by the constructor,
 * returning its results unchanged.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.AllOffers
{
    /// <summary>
    /// All the offers, or those matching a search, forwarded to the repository.
    /// </summary>
    public class AllOffersService : IAllOffers
    {
        /// <summary>
        /// Set once in the constructor; each service instance has its own repository.
        /// </summary>
        readonly IGenericRepository _genericRepository;

        public AllOffersService()
        {
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// Yields null on any failure, as the repository's GetAllOffers does.
        /// </summary>
        public Task<Response> GetAllOffers(string urlBase, string id_cript, string pesquisa) =>
            _genericRepository.GetAllOffers(urlBase, id_cript, pesquisa);

        public Task<SearchClass> GetAllOffersSearch(string urlBase, string id_cript, string pesquisa) =>
            _genericRepository.GetAllOffersSearch(urlBase, id_cript, pesquisa);
    }
}

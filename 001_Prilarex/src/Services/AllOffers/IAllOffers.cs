/*
 * Offer listing and search calls, with the same signatures as those on IGenericRepository.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.AllOffers
{
    public interface IAllOffers
    {

        Task<Response> GetAllOffers(string urlBase, string id_cript, string pesquisa);
        /// <summary>
        /// Same inputs as GetAllOffers, but resolves to SearchClass.
        /// </summary>
        Task<SearchClass> GetAllOffersSearch(string urlBase, string id_cript, string pesquisa);
    }
}

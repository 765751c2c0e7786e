/*
 * Declares paired asynchronous get and post calls, each with an Old counterpart of identical
 * signature, and all of them resolve to a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.OfferYou
{
    public interface IOfferYou
    {
        Task<Response> GetPersonOffer(string urlBase, string id_cript);

        Task<Response> PostActiveOffer(string urlBase, string id_cript, string id_offer);

        Task<Response> GetPersonOfferOld(string urlBase, string id_cript);
        Task<Response> PostActiveOfferOld(string urlBase, string id_cript, string id_offer);
    }
}

/*
 * Declares one asynchronous fetch that resolves to an OfertasDiaClass rather than a Response.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.OfferDay
{
    public interface IOfferDay
    {
        Task<OfertasDiaClass> GetAllListaDia(string url, string idcript);
    }
}

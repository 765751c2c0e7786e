/*
 * Declares one asynchronous lookup taking id, minor and major strings, returning a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.RadarOffer
{
    public interface IRadarOffer
    {
        Task<Response> GetOfferBeacon(string urlBase, string id, string minor, string major, string idCript);
    }
}

/*
 * Declares a single asynchronous call that resolves to a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Delivery
{
    public interface IRequest
    {
        Task<Response> GetRequest(string urlBase, string id_cript);
    }
}

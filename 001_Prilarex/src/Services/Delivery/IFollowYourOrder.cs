/*
 * Fetches tracking status for one order, identified by id_pedido.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.Delivery
{
    public interface IFollowYourOrder
    {
        Task<Response> GetFollowYourOrder(string urlBase,string id_cript, string id_pedido);
    }
}

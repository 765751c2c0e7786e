/*
 * Fetches order history details for a user and one order id.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.Delivery
{
    public interface IOrderHistory
    {
        Task<Response> GetOrderHistory(string urlBase, string id_cript, string id_pedido);
    }
    
}

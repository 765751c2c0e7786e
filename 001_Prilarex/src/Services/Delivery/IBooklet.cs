/*
 * Fetches the booklet data for a user from the base URL.
 */
using Prilarex.Models;
using Prilarex.Models.ClubesLista;
using System.Threading.Tasks;

namespace Prilarex.Services.Delivery
{
    public interface IBooklet
    {
        Task<Response> GetBooklet(string urlBase, string id_cript);
    }
}

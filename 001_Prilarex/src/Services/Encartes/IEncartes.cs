/*
 * Declares one asynchronous fetch that resolves to a Response.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.Encartes
{
    public interface IEncartes
    {
        Task<Response> GetAllEnc(string urlBase, string id_cript);
    }
}

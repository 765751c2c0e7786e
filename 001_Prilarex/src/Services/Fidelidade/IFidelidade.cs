/*
 * Declares one asynchronous fetch by UrlBase and id_cript, returning a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Fidelidade
{
    public interface IFidelidade
    {
        Task<Response> GetAllAsync(string UrlBase, string id_cript);
    }
}

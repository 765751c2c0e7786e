/*
 * Declares one asynchronous fetch by urlBase and idCript, returning a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.MenuInitialSer
{
    public interface IMenuInitial
    {
        Task<Response> GetDataHome(string urlBase, string idCript);
    }
}

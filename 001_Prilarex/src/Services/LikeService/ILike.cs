/*
 * Declares one asynchronous call passing id_tipo and tipo, resolving to a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.LikeService
{
    public interface ILike
    {
        Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo);
    }
}

/*
 * Likes an item identified by id_tipo and tipo for the given user.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.Comments
{
    public interface IComment
    {
        Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo);
    }
}

/*
 * Records a like by passing the base URL, customer id, id_tipo and tipo to the instance's own
 * GenericRepository. The Response and any exception pass through unchanged.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.LikeService
{
    /// <summary>
    /// Likes an offer, forwarded to the repository.
    /// </summary>
    public class LikeService : ILike
    {
        readonly IGenericRepository _genericRepository;

        public LikeService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo) =>
            _genericRepository.LikeOffer(urlBase, id_cript, id_tipo, tipo);
    }
}

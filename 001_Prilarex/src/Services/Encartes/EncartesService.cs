/*
 * Lists the store flyers by passing the base URL and the customer's id_cript to a
 * GenericRepository created per instance. The repository's Response and any exception are returned
 * unchanged.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Encartes
{
    /// <summary>
    /// The store flyers, forwarded to the repository.
    /// </summary>
    public class EncartesService : IEncartes
    {
        private readonly IGenericRepository _genericRepository;

        public EncartesService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> GetAllEnc(string urlBase, string id_cript) =>
            _genericRepository.GetAllEnc(urlBase, id_cript);
    }
}

/*
 * Two flyer searches, both passed straight to a GenericRepository the instance creates.
 * GetListSearchEnc also sends a flyer id (idEnc) and answers a Response, while
 * GetListSearchEncHome sends no flyer id and answers a SearchClass. Results and exceptions pass
 * through unchanged.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Encartes
{
    /// <summary>
    /// A flyer's products and the product search, forwarded to the repository.
    /// </summary>
    public class EncartesDetailService : IEncartesDetail
    {
        private readonly IGenericRepository _genericRepository;

        public EncartesDetailService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> GetListSearchEnc(string urlBase, string id_cript, string idEnc, string pesquisa) =>
            _genericRepository.GetListSearchEnc(urlBase, id_cript, idEnc, pesquisa);

        public Task<SearchClass> GetListSearchEncHome(string urlBase, string id_cript, string pesquisa) =>
            _genericRepository.GetListSearchEncHome(urlBase, id_cript, pesquisa);
    }
}

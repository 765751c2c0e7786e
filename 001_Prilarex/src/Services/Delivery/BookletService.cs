using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// The delivery flyers: the store flyers (retorna_encartes), forwarded to the repository.
    /// </summary>
    public class BookletService : IBooklet
    {
        private readonly IGenericRepository _genericRepository;

        public BookletService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> GetBooklet(string urlBase, string id_cript) =>
            _genericRepository.GetAllEnc(urlBase, id_cript);
    }
}

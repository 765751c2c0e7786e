using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Repository;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// The categories of a flyer (retorna_categorias_encarte); null on any failure, as the caller expects.
    /// </summary>
    public class CategoriesService : ICategories
    {
        public Task<Response> GetCategories(string urlBase, string id_cript, string idEnc) =>
            GenericRepository.PostOrNullAsync("CategoriesService", urlBase,
                (CategoriesClass result) => new Response { IsSuccess = true, Result = result, Mensagem = result.Mensagem, Codigo = result.Codigo, CategoriasCollection = result.Categorias },
                ("id_cript", id_cript), ("idEnc", idEnc));
    }
}

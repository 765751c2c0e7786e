using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Fidelidade
{
    /// <summary>
    /// The customer's points, savings and purchases; null when the request fails.
    /// </summary>
    public class FidelidadeService : IFidelidade
    {
        public Task<Response> GetAllAsync(string UrlBase, string id_cript) =>
            GenericRepository.PostOrNullAsync("FidelidadeService", UrlBase, (ScoreClass result) => new Response
            {
                IsSuccess = true,
                Mensagem = result.Mensagem,
                Usuario = result.Usuario,
                Compras = result.Compras
            }, ("id_cript", id_cript));
    }
}

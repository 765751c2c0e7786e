/*
 * Declares three asynchronous calls resolving to a Response. One reads by idCript, one sends
 * string fields, and AddPhoto sends raw bytes.
 */
using Prilarex.Models;
using System.Threading.Tasks;

namespace Prilarex.Services.Profile
{
    public interface IProfile
    {
        Task<Response> GetPersonData(string urlBase, string idCript);

        Task<Response> Update(string urlBase, string id_cript, string nome, string celular,
                     string email, string ano_nasc, string genero, string estado,
                     string cidade, string bairro, string cep);

        Task<Response> AddPhoto(string urlBase, string idCript, byte[] data);
    }
}

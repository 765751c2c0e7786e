/*
 * Declares asynchronous account calls resolving to a Response. Register, RegisterAgain and AddFace
 * take personal fields, while DeleteAccount takes only the base URL and id_cript.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Register
{
    public interface IRegister
    {
        Task<Response> Register(string urlBase, string name, string cpf, string email, string dataBirth, string telephone, string gender, string cep);

        Task<Response> RegisterAgain(string urlBase, string email, string cpf, string dataBirth);

        Task<Response> AddFace(string urlBase, string id_facebook, string name, string cpf, string email, string gender);

        Task<Response> DeleteAccount(string urlBase, string id_cript);
    }
}

/*
 * Account requests through a GenericRepository created per instance. Deleting an account sends the
 * base URL and the customer's id_cript.
 */
using System;
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Register
{
    /// <summary>
    /// Account calls, forwarded to the repository. Only DeleteAccount is called.
    /// </summary>
    public class RegisterService : IRegister
    {
        private readonly IGenericRepository _genericRepository;

        public RegisterService()
        {
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// The repository's Response and any exception reach the caller unchanged, so a failed
        /// delete must be handled there.
        /// </summary>
        public Task<Response> DeleteAccount(string urlBase, string id_cript) =>
            _genericRepository.DeleteAccount(urlBase, id_cript);

        public Task<Response> Register(string urlBase, string name, string cpf, string email, string dataBirth, string telephone, string gender, string cep) => throw new NotImplementedException();
        public Task<Response> RegisterAgain(string urlBase, string email, string cpf, string dataBirth) => throw new NotImplementedException();
        public Task<Response> AddFace(string urlBase, string id_facebook, string name, string cpf, string email, string gender) => throw new NotImplementedException();
    }
}

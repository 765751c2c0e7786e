/*
 * Forwards sign-up and sign-in-again requests to a GenericRepository that the constructor creates,
 * passing every argument through unchanged. The Old methods return the repository's Response,
 * which is null when the request or its mapping fails.
 */
using System;
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Contracts.Services.Data;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Data
{
    /// <summary>
    /// Sign-up and sign-in again, forwarded to the repository. Only the Old members are called.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        /// <summary>
        /// Set only in the constructor; nothing else here writes it.
        /// </summary>
        private readonly IGenericRepository _genericRepository;

        public AuthenticationService()
        {
            // No repository is shared: every AuthenticationService gets a new one.
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// The repository posts these under the keys name, cpf, email, dataBirth, telephone, gender
        /// and cep.
        /// </summary>
        public Task<Response> RegisterOld(string urlBase, string name, string cpf, string email, string dataBirth, string telephone, string gender, string cep) =>
            _genericRepository.Register(urlBase, name, cpf, email, dataBirth, telephone, gender, cep);

        /// <summary>
        /// dataOfBirth is posted under the key dataOfBirth, and the LoginClass reply ends up in
        /// Response.Result.
        /// </summary>
        public Task<Response> RegisterAgainOld(string urlBase, string email, string cpf, string dataOfBirth) =>
            _genericRepository.RegisterAgain(urlBase, email, cpf, dataOfBirth);

        public Task<AuthenticationResponse> Authenticate(string userName, string password) => throw new NotImplementedException();
        public Task<AuthenticationResponse> Register(string urlBase, string firstName, string cpf, string email, string DataBirth, string Telephone, string gender, string cep) => throw new NotImplementedException();
        public Task<AuthenticationResponse> RegisterAgain(string urlBase, string email, string cpf, string dataOfBirth) => throw new NotImplementedException();
        public bool IsUserAuthenticated() => throw new NotImplementedException();
        public Task<Response> AddFaceOld(string urlPrilarex, string idFace, string completeName, string cpf, string email, string gender) => throw new NotImplementedException();
    }
}

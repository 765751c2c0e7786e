/*
 * Declares sign-in and sign-up operations that resolve to an AuthenticationResponse. Older
 * variants of the same calls, suffixed Old, keep the same parameters but resolve to the shared
 * Response model.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Contracts.Services.Data
{
    public interface IAuthenticationService
    {
        /// <summary>
        /// Unlike the sign-up calls, this takes no base URL, only credentials.
        /// </summary>
        Task<AuthenticationResponse> Authenticate(string userName, string password);
        Task<AuthenticationResponse> Register(string urlBase, string firstName, string cpf, string email, string DataBirth,
            string Telephone, string gender, string cep);
        Task<AuthenticationResponse> RegisterAgain(string urlBase, string email, string cpf, string dataOfBirth);
        /// <summary>
        /// Synchronous check, so callers can test sign-in state without awaiting.
        /// </summary>
        bool IsUserAuthenticated();
        Task<Response> AddFaceOld(string urlPrilarex, string idFace, string completeName, string cpf, string email, string gender);
        Task<Response> RegisterOld(string urlBase, string name, string cpf, string email, string dataBirth, string telephone,
            string gender, string cep);
        Task<Response> RegisterAgainOld(string urlBase, string email, string cpf, string dataOfBirth);
    }
}

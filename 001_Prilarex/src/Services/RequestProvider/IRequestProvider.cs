/*
 * Declares generic asynchronous get, post, put and delete calls, where the optional token and
 * header default to empty strings.
 */
using System.Threading.Tasks;

namespace Prilarex.Services.RequestProvider
{
    public interface IRequestProvider
    {
        Task<TResult> GetAsync<TResult>(string uri, string token = "");

        Task<TResult> PostAsync<TResult>(string uri, TResult data, string token = "", string header = "");

        /// <summary>
        /// Unlike the other PostAsync, data here is a string, and clientId and clientSecret have no
        /// defaults.
        /// </summary>
        Task<TResult> PostAsync<TResult>(string uri, string data, string clientId, string clientSecret);

        Task<TResult> PutAsync<TResult>(string uri, TResult data, string token = "", string header = "");

        Task DeleteAsync(string uri, string token = "");
    }
}

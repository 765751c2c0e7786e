/*
 * Lists the requests for an id_cript by posting it as a form to the caller's endpoint under a
 * Polly retry policy, then maps the JSON reply into Models.Response with Pedidos copied to
 * RequestCollection. Error codes other than 401 and 403 give IsSuccess false with the raw body. A
 * 401 or 403 throws ServiceAuthenticationException; the method's own catch logs it to App Center,
 * like every other exception, and returns null.
 */
using Prilarex.Contracts.Repository;
using Prilarex.Exceptions;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Repository;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Polly;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Prilarex.Services.Delivery
{
    public class RequestService:IRequest
    {
        private readonly IGenericRepository _genericRepository;

        public RequestService()
        {
            _genericRepository = new GenericRepository();
        }
        public async Task<Models.Response> GetRequest(string urlBase, string id_cript)
        {
            try
            {
                using HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");
                var formContent = new FormUrlEncodedContent(new[]
                {
                        new KeyValuePair<string, string>("id_cript",id_cript)
                });
                // Exponential backoff on WebException and HttpRequestException only: 2, 4, 8, 16, 32 seconds, up to six
                // attempts.
                var retryPolicy = Policy
                    .Handle<WebException>(ex => true).Or<HttpRequestException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));
                // The policy retries only when PostAsync throws; a 500 reply is not an exception,
                // so it is not retried and reaches the IsSuccessStatusCode check.
                using var response = await
                    retryPolicy.ExecuteAsync(async () => await client.PostAsync(urlBase, formContent));
                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new ServiceAuthenticationException(result);
                }
                if (!response.IsSuccessStatusCode)
                {
                    return new Models.Response
                    {
                        IsSuccess = false,
                        Message = result
                    };
                }
                // Deserialization and the property reads below are inside the try, so a null or
                // malformed body gives a null result instead of an exception.
                var _result = JsonConvert.DeserializeObject<RequestClass>(result);
                return new Models.Response
                {
                    IsSuccess = true,
                    Result = _result,
                    RequestCollection = _result.Pedidos,
                    Mensagem = _result.Mensagem,
                    Retorno = _result.Retorno
                };
            }
            catch (Exception ex)
            {
                // Records the service, method, URL and id_cript with the error; the exception is
                // not rethrown.
                var metadata = new Dictionary<string, string>
                {
                    {"RequestService", "GetRequest"},
                    {"UrlBase", urlBase},
                    {"IdCript", id_cript}
                };
                Crashes.TrackError(ex, metadata);
                return null;
            }
        }
    }
}

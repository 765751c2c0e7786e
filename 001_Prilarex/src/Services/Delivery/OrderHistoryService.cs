/*
 * Fetches one order's history by posting id_cript and id_pedido as a form to the endpoint the
 * caller supplies, retrying transport failures through Polly. It maps the JSON reply into
 * Models.Response, with the product list in OrderHistoryCollection. A 401 or 403 raises
 * ServiceAuthenticationException inside the try, so like any other exception it is logged to App
 * Center and the method returns null. Other error codes return IsSuccess false with the raw body.
 */
using Prilarex.Contracts.Repository;
using Prilarex.Exceptions;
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
    public class OrderHistoryService : IOrderHistory
    {
        private readonly IGenericRepository _genericRepository;

        public OrderHistoryService()
        {
            _genericRepository = new GenericRepository();
        }
        public async Task<Models.Response> GetOrderHistory(string urlBase, string id_cript, string id_pedido)
        {
            try
            {
                using HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");
                var formContent = new FormUrlEncodedContent(new[]
                {
                        new KeyValuePair<string, string>("id_cript", id_cript),
                        new KeyValuePair<string, string>("id_pedido", id_pedido)
                });
                // Retries only on WebException and HttpRequestException, waiting 2, 4, 8, 16 and 32 seconds between
                // attempts.
                var retryPolicy = Policy
                    .Handle<WebException>(ex => true).Or<HttpRequestException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));
                // Only transport exceptions cause a retry; an HTTP error status comes back as a
                // normal response and is not retried.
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
                // A body that is null or invalid JSON makes this line or the property reads below
                // throw, which ends in the catch with a null result.
                var _result = JsonConvert.DeserializeObject<OrderHistoryClass>(result);
                return new Models.Response
                {
                    IsSuccess = true,
                    Result = _result,
                    OrderHistoryCollection = _result.Produtos,
                    Mensagem = _result.Mensagem,
                    Retorno = _result.Retorno
                };
            }
            catch (Exception ex)
            {
                // Unlike the InformationsService calls, this metadata also records id_cript, so a
                // logged error can be matched to the id_cript value that was sent.
                var metadata = new Dictionary<string, string>
                {
                    {"OrderHistoryService", "GetOrderHistory"},
                    {"UrlBase", urlBase},
                    {"IdCript", id_cript}
                };
                Crashes.TrackError(ex, metadata);
                return null;
            }
        }
    }
}

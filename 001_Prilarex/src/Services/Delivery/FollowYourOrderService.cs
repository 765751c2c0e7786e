/*
 * Fetches tracking information for one order by posting id_cript and id_pedido as a form to a URL
 * the caller passes in, using a per-call HttpClient with token, Accept and version 2 headers. A
 * Polly backoff policy retries network exceptions. A 401 or 403 reply throws, other error statuses
 * return a failed Response with the raw body, and a success is parsed into FollowYourOrderClass.
 * Any exception is reported to App Center Crashes and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Exceptions;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Repository;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Polly;

namespace Prilarex.Services.Delivery
{
    public class FollowYourOrderService : IFollowYourOrder
    {
        readonly IGenericRepository _genericRepository;
        public FollowYourOrderService()
        {
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// On success, Result is the parsed FollowYourOrderClass, and FollowYourOrderCollection,
        /// Mensagem and Retorno are copied from it. Callers get null instead of a Response for any
        /// exception, including the ServiceAuthenticationException thrown for 401 or 403 inside
        /// this same try.
        /// </summary>
        public async Task<Response> GetFollowYourOrder(string urlBase, string id_cript, string id_pedido)
        {
            try
            {
                using HttpClient client = new HttpClient();

                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");

                var formContent = new FormUrlEncodedContent(new[]
                {
                new KeyValuePair<string,string>("id_cript",id_cript),
                new KeyValuePair<string,string>("id_pedido",id_pedido)
                });
                // Up to 5 retries on WebException and HttpRequestException, waiting 2, 4, 8, 16 and 32 s. Other failures
                // are not retried.
                using var response = await Policy.Handle<WebException>((ex) => true).Or<HttpRequestException>().
                        WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                        ExecuteAsync(async () =>
                        {

                            return await client.PostAsync(urlBase, formContent);

                        });

                var jsonresult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new ServiceAuthenticationException(jsonresult);
                }
                if (!response.IsSuccessStatusCode)
                {
                    return new Response
                    {
                        IsSuccess = false,
                        Message = jsonresult,
                    };
                }
                // A JSON null body leaves orderClass null, so the member reads below throw and the
                // catch returns null.
                var orderClass = JsonConvert.DeserializeObject<FollowYourOrderClass>(jsonresult);

                return new Response
                {
                    IsSuccess = true,
                    Result = orderClass,
                    FollowYourOrderCollection = orderClass.Informacoes,
                    Mensagem = orderClass.Mensagem,
                    Retorno = orderClass.Retorno,
                };
            }
            catch (Exception ex)
            {
                // This report tags IdCript as well as the method name and URL, but not the order
                // id.
                var Properties = new Dictionary<string, string> { { "FollowYourOrderService", "GetFollowYourOrder" }, { "UrlBase", urlBase }, { "IdCript", id_cript } };
                Crashes.TrackError(ex, Properties);

                return null;
            }
        }
    }
}

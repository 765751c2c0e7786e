/*
 * Posts a product search to a URL the caller passes in, as a form with id_cript, id_encarte,
 * categoria and pesquisa fields, and turns the JSON reply into product results. Both methods build
 * a new HttpClient per call with token, Accept and version 3 headers, and send the post through a
 * Polly exponential backoff policy. GetBuyOnline wraps every outcome in a Response and reports
 * exceptions to App Center Crashes, while GetSearchBuyOnline returns the parsed SearchClass and
 * lets failures reach its caller as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Exceptions;
using Prilarex.Models;
using Prilarex.Repository;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Polly;

namespace Prilarex.Services.Delivery
{
    public class BuyOnlineService : IBuyOnline
    {
        readonly IGenericRepository _genericRepository;
        public BuyOnlineService()
        {
            _genericRepository = new GenericRepository();
        }
        /// <summary>
        /// Always returns a Response. On success, Result, Count and Banner come from the parsed
        /// SearchClass. A non-success status puts the raw body in Message. Any exception, including
        /// the authentication one thrown below, ends in the catch with IsSuccess false and the
        /// exception's message.
        /// </summary>
        public async Task<Response> GetBuyOnline(string urlBase, string id_cript, string idEnc, string codErp, string pesquisa)
        {
            try
            {
                using HttpClient client = new HttpClient();

                // The headers go on this call's own client, which the using declaration disposes
                // when the method returns.
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "3");

                var formContent = new FormUrlEncodedContent(new[]
                {
                new KeyValuePair<string,string>("id_cript",id_cript),
                new KeyValuePair<string,string>("id_encarte",idEnc),
                new KeyValuePair<string,string>("categoria",codErp),
                new KeyValuePair<string,string>("pesquisa",pesquisa),
                });
                // Retries on WebException and HttpRequestException, up to 5 times, waiting 2^attempt seconds: 2, 4, 8,
                // 16 and 32 s, so 62 s of waiting at most. HTTP error status codes are not
                // retried, because they come back as a response and not as an exception.
                using var response = await Policy.Handle<WebException>((ex) => true).Or<HttpRequestException>().
                     WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                     ExecuteAsync(async () =>
                     {

                         return await client.PostAsync(urlBase, formContent);

                     });
                var jsonresult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // 403 and 401 are checked before IsSuccessStatusCode so they throw instead of
                // returning a plain failure. The throw lands in this method's own catch.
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

                // If the body is JSON null or Produtos is missing, the member reads below throw
                // and the catch returns a failed Response. Count is the list size as text, so
                // three products give "3".
                var serchclass = JsonConvert.DeserializeObject<SearchClass>(jsonresult);
                return new Response
                {
                    IsSuccess = true,
                    Message = serchclass.Mensagem,
                    Result = serchclass.Produtos,
                    Count = serchclass.Produtos.Count.ToString(),
                    Banner = serchclass.Banner
                };
            }
            catch (Exception ex)
            {
                var Properties = new Dictionary<string, string> { { "BuyOnlineService", "GetBuyOnline" }, { "UrlBase", urlBase }, { "IdCript", id_cript }, { "IdEnc", idEnc }, { "Pesquisa", pesquisa } };
                Crashes.TrackError(ex, Properties);
                return new Response() { IsSuccess = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// Sends the same request as GetBuyOnline but has no try block. Exhausted retries rethrow
        /// the last network exception, 401 and 403 raise ServiceAuthenticationException, and other
        /// error statuses raise HttpRequestExceptionEx with the status code, so callers must catch
        /// all of these.
        /// </summary>
        public async Task<SearchClass> GetSearchBuyOnline(string urlBase, string id_cript, string idEnc, string codErp, string pesquisa)
        {
            using HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            client.DefaultRequestHeaders.Add("version", "3");

            var formContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string,string>("id_cript",id_cript),
                new KeyValuePair<string,string>("id_encarte",idEnc),
                new KeyValuePair<string,string>("categoria",codErp),
                new KeyValuePair<string,string>("pesquisa",pesquisa)
            });
            string json_result = string.Empty;

            using var response = await Policy.Handle<WebException>((ex) => true).Or<HttpRequestException>().
                     WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                     ExecuteAsync(async () =>
                     {

                         return await client.PostAsync(urlBase, formContent);

                     });
            // Success is tested first here, so a 2xx body is parsed and returned directly; a JSON
            // null body yields a null result.
            if (response.IsSuccessStatusCode)
            {

                json_result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<SearchClass>(json_result);
            }
            else if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new ServiceAuthenticationException(json_result);
            }
            else
            {
                throw new HttpRequestExceptionEx(response.StatusCode, json_result);
            }
        }
    }
}

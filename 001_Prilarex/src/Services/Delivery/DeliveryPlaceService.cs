/*
 * Calls delivery endpoints that look up a postal code (cep), list shops, save a delivery address
 * and read back the saved address, each as a form post keyed by id_cript to a URL the caller
 * passes in. Every method creates and disposes its own HttpClient with token and Accept headers,
 * and all but GetSearchCep also send version 2. Each post goes through the same Polly policy,
 * which retries only WebException and HttpRequestException with exponential waits. The three
 * Response-returning methods catch every exception, report it to App Center Crashes with the
 * method name and URL, and return null, so callers must check for null as well as IsSuccess.
 * ReturnAddress instead lets its exceptions propagate.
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
    public class DeliveryPlaceService : IDeliveryPlace
    {
        readonly IGenericRepository _genericRepository;
        public DeliveryPlaceService()
        {
            _genericRepository = new GenericRepository();
        }

        /// <summary>
        /// Looks up a postal code. On success, Result holds the whole SearchCepClass, and its
        /// Mensagem and Retorno are copied out for direct access. On an error status other than 401
        /// or 403, Message holds the raw body. On any exception, including the authentication one
        /// thrown below, the method returns null.
        /// </summary>
        public async Task<Response> GetSearchCep(string urlBase, string id_cript, string cep)
        {
            try
            {
                using HttpClient client = new HttpClient();

                // No version header is sent on this call, unlike the other methods in this class.
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");

                var formContent = new FormUrlEncodedContent(new[]
                {
                new KeyValuePair<string,string>("id_cript",id_cript),
                new KeyValuePair<string,string>("cep",cep)
                
                });
                // Retries WebException and HttpRequestException: 5 retries with 2, 4, 8, 16 and 32 s waits.
                // Non-success status codes return at once without a retry.
                using var response = await Policy.Handle<WebException>((ex) => true).Or<HttpRequestException>().
                        WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                        ExecuteAsync(async () =>
                        {

                            return await client.PostAsync(urlBase, formContent);

                        });

                var jsonresult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The throw is caught by this same method's catch, so a 401 or 403 reaches the
                // caller as null, not as the exception.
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
                // A body of JSON null leaves serchClass null, and the member reads below throw,
                // which also ends in the null return.
                var serchClass = JsonConvert.DeserializeObject<SearchCepClass>(jsonresult);

                return new Response
                {
                    IsSuccess = true,
                    Result = serchClass,
                    Mensagem = serchClass.Mensagem,
                    Retorno = serchClass.Retorno,
                };
            }
            catch (Exception ex)
            {
                // Only the method name and URL are tagged, so the cep that was searched is not
                // part of the report.
                var Properties = new Dictionary<string, string> { { "DeliveryPlaceService", "GetSearchCep" }, { "UrlBase", urlBase } };
                Crashes.TrackError(ex, Properties);

                return null;
            }
        }

        /// <summary>
        /// Fetches the shop list for an id_cript. On success, ShopsCollection is filled from Lojas
        /// so callers can use the list without casting Result. Failures follow GetSearchCep: the
        /// raw body in Message for a non-auth error status, and null for any exception.
        /// </summary>
        public async Task<Response> GetSearchShops(string urlBase, string idCript)
        {
            try
            {
                using HttpClient client = new HttpClient();

                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");

                var formContent = new FormUrlEncodedContent(new[]
                {
                new KeyValuePair<string,string>("id_cript",idCript)
                });

                // Same backoff as the other calls: up to 5 retries on WebException and HttpRequestException, with 62 s
                // of total wait.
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
                // A missing Lojas only leaves ShopsCollection null, because the value is just
                // assigned and not read, but a null shopsClass makes the reads throw and the
                // method returns null.
                var shopsClass = JsonConvert.DeserializeObject<DeliveryPlaceShopsClass>(jsonresult);

                return new Response
                {
                    IsSuccess = true,
                    Result = shopsClass,
                    ShopsCollection = shopsClass.Lojas,
                    Mensagem = shopsClass.Mensagem,
                };
            }
            catch (Exception ex)
            {
                var Properties = new Dictionary<string, string> { { "DeliveryPlaceService", "GetSearchShops" }, { "UrlBase", urlBase } };
                Crashes.TrackError(ex, Properties);

                return null;
            }
        }

        /// <summary>
        /// Sends the address as eleven form fields. Every argument, including retirar_na_loja, goes
        /// out as the string it was given, with no checks here, so formats and required fields are
        /// left to the server.
        /// </summary>
        public async Task<Response> DeliveryPlaceSave(string urlBase, string id_cript, string cep, string estado, string cidade, string bairro, 
            string endereco, string numero, string complemento, string ponto_referencia, string loja_preferencia, string retirar_na_loja)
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
                new KeyValuePair<string,string>("cep",cep),
                new KeyValuePair<string,string>("estado",estado),
                new KeyValuePair<string,string>("cidade",cidade),
                new KeyValuePair<string,string>("bairro",bairro),
                new KeyValuePair<string,string>("endereco",endereco),
                new KeyValuePair<string,string>("numero",numero),
                new KeyValuePair<string,string>("complemento",complemento),
                new KeyValuePair<string,string>("ponto_referencia",ponto_referencia),
                new KeyValuePair<string,string>("loja_preferencia",loja_preferencia),
                new KeyValuePair<string,string>("retirar_na_loja",retirar_na_loja),
                
                });
                // Retrying a save after a network failure can post the same address more than once if
                // the first request reached the server before the connection failed.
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
                // Result keeps the whole DeliveryPlaceSaveClass, and its Mensagem and Retorno are
                // copied out so callers can read them without casting Result.
                var saveClass = JsonConvert.DeserializeObject<DeliveryPlaceSaveClass>(jsonresult);

                return new Response
                {
                    IsSuccess = true,
                    Result = saveClass,
                    Mensagem = saveClass.Mensagem,
                    Retorno = saveClass.Retorno,
                };
            }
            catch (Exception ex)
            {
                var Properties = new Dictionary<string, string> { { "DeliveryPlaceService", "DeliveryPlaceSave" }, { "UrlBase", urlBase } };
                Crashes.TrackError(ex, Properties);

                return null;
            }
        }

        /// <summary>
        /// Reads the stored address for an id_cript and returns the parsed ReturnAddressClass
        /// itself. With no try block, exhausted retries rethrow the network exception, 401 and 403
        /// raise ServiceAuthenticationException, and other error statuses raise
        /// HttpRequestExceptionEx with the status code, all of which the caller must handle.
        /// </summary>
        public async Task<ReturnAddressClass> ReturnAddress(string urlBase, string id_cript)
        {
            using HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            client.DefaultRequestHeaders.Add("version", "2");

            var formContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string,string>("id_cript", id_cript)
            });
            string json_result = string.Empty;

            using var response = await Policy.Handle<WebException>((ex) => true).Or<HttpRequestException>().
                     WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                     ExecuteAsync(async () =>
                     {

                         return await client.PostAsync(urlBase, formContent);

                     });
            // Success is tested before the auth check, so only 2xx replies are read and parsed; a
            // JSON null body gives a null result.
            if (response.IsSuccessStatusCode)
            {

                json_result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<ReturnAddressClass>(json_result);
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

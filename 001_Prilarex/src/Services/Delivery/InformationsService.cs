/*
 * Posts form-encoded requests to a delivery endpoint whose URL the caller passes in, then maps the
 * JSON reply into a shared Models.Response. Each of the three methods follows the same path: build
 * a fresh HttpClient with fixed headers, post the form through a Polly retry policy, turn 401 and
 * 403 into ServiceAuthenticationException, return the raw body as Message on other failure codes,
 * and deserialize the body on success. No state is shared between calls, and no call order is
 * needed. Any exception, including the authentication one thrown inside the try, is sent to App
 * Center and becomes a null result.
 */
using System;
using System.Net;
using System.Net.Http;
using Prilarex.Models.Delivery;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;
using Prilarex.Exceptions;
using Polly;
using Microsoft.AppCenter.Crashes;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// Callers of every method must handle three outcomes: null after any exception, IsSuccess
    /// false with the raw body in Message, or IsSuccess true with the parsed fields copied in.
    /// </summary>
    public class InformationsService : IInformations
    {
        public async Task<Models.Response> GetReturnInformation(string urlBase, string idCript)
        {
            try
            {
                using HttpClient client = new HttpClient();
                // The headers are added to this client instance only, and the client is created
                // per call, so each request carries the token, the JSON Accept value and version 2
                // without affecting other calls.
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");
                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id_cript",idCript)
                });
                // Only WebException and HttpRequestException trigger a retry. The waits are 2^attempt seconds: 2, 4, 8,
                // 16, 32, so up to six tries and 62 s of waiting.
                var retryPolicy = Policy
                    .Handle<WebException>(ex => true).Or<HttpRequestException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));
                // PostAsync returns a response for any HTTP status and throws only on transport
                // failures, so a 404 or 500 is not retried and goes on to the status checks below.
                using var response = await
                    retryPolicy.ExecuteAsync(async () => await client.PostAsync(urlBase, formContent));
                // The body is read before the status is checked because both the authentication
                // exception and the failure response use it as their message.
                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // This check comes before IsSuccessStatusCode so that 401 and 403 skip the generic
                // failure branch; the catch below also catches this exception, so the caller gets
                // null, not the exception.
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
                // If the body is the JSON literal null, DeserializeObject returns null and the
                // property reads below throw NullReferenceException; malformed JSON throws from
                // Json.NET. Both end in the catch with a null result.
                var _result = JsonConvert.DeserializeObject<ReturnInformationClass>(result);
                // Result keeps the whole deserialized object, and the product substitutions,
                // delivery dates, message and important text are also copied out of it into their
                // own Response properties.
                return new Models.Response
                {
                    IsSuccess = true,
                    Result = _result,
                    SubstituicaoProdutoCollection = _result.Substituicao_Produtos,
                    DataEntregaCollection = _result.Data_Entrega,
                    Mensagem = _result.Mensagem,
                    TextoImportante = _result.Texto_Importante
                };
            }
            catch (Exception ex)
            {
                // The metadata tags the error with the service name, the method name and the
                // endpoint URL; no form values are included.
                var metadata = new Dictionary<string, string>
                {
                    {"InformationsService", "GetReturnInformation"},
                    {"UrlBase", urlBase}
                };
                Crashes.TrackError(ex, metadata);
                // Network failures after the last retry, authentication errors and parsing errors
                // all end here as null.
                return null;
            }
        }
        /// <summary>
        /// Follows the same flow as GetReturnInformation, with data_entrega and
        /// id_pedido_temporario added to the form.
        /// </summary>
        public async Task<Models.Response> GetReturnTime(string urlBase, string idCript, string dataEntrega, string id_pedido_temporario)
        {
            try
            {
                using HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");
                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id_cript",idCript),
                    new KeyValuePair<string, string>("data_entrega",dataEntrega),
                    new KeyValuePair<string, string>("id_pedido_temporario",id_pedido_temporario)
                });
                // The schedule matches the other calls: waits of 2, 4, 8, 16 and 32 seconds on
                // WebException and HttpRequestException only.
                var retryPolicy = Policy
                    .Handle<WebException>(ex => true).Or<HttpRequestException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));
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
                // The Horario list goes to HorarioCollection, and Retorno is copied as well; a
                // null or unreadable body ends in the catch.
                var _result = JsonConvert.DeserializeObject<ReturnTimeClass>(result);
                return new Models.Response
                {
                    IsSuccess = true,
                    Result = _result,
                    HorarioCollection = _result.Horario,
                    Mensagem = _result.Mensagem,
                    Retorno = _result.Retorno
                };
            }
            catch (Exception ex)
            {
                var metadata = new Dictionary<string, string>
                {
                    {"InformationsService", "GetReturnTime"},
                    {"UrlBase", urlBase}
                };
                Crashes.TrackError(ex, metadata);
                return null;
            }
        }
        /// <summary>
        /// Posts all six values as one form, sending each string exactly as given.
        /// </summary>
        public async Task<Models.Response> InformationSave(string urlBase, string id_cript, string id_pedido_temporario, string substituicao_produtos, string data_entrega, string horario_entrega, string observacao)
        {
            try
            {
                using HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("version", "2");
                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id_cript",id_cript),
                    new KeyValuePair<string, string>("id_pedido_temporario",id_pedido_temporario),
                    new KeyValuePair<string, string>("substituicao_produtos",substituicao_produtos),
                    new KeyValuePair<string, string>("data_entrega",data_entrega),
                    new KeyValuePair<string, string>("horario_entrega",horario_entrega),
                    new KeyValuePair<string, string>("observacao",observacao)
                });
                // Up to six attempts in total, with 62 s of cumulative delay, before the
                // exception reaches the catch.
                var retryPolicy = Policy
                    .Handle<WebException>(ex => true).Or<HttpRequestException>()
                    .WaitAndRetryAsync(5, retryAttempt =>
                        TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));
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
                // Only Mensagem and Retorno are copied out of AddInformationClass; this call maps
                // no collection.
                var _result = JsonConvert.DeserializeObject<AddInformationClass>(result);
                return new Models.Response
                {
                    IsSuccess = true,
                    Result = _result,
                    Mensagem = _result.Mensagem,
                    Retorno = _result.Retorno
                };
            }
            catch (Exception ex)
            {
                var metadata = new Dictionary<string, string>
                {
                    {"InformationsService", "InformationSave"},
                    {"UrlBase", urlBase}
                };
                Crashes.TrackError(ex, metadata);
                return null;
            }
        }
    }
}

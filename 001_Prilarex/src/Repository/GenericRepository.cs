/*
 * Sends every back-end request as a form-encoded POST and maps the JSON reply; this partial class
 * also spans the coupon, flyer and market files. The mapped requests go through PostResponseAsync
 * or PostOrNullAsync, which call PostFormAsync and then the method's map, so a failure becomes a
 * null result plus an error report. The club-info methods call PostFormAsync directly and let its
 * exceptions reach the caller. No instance state is kept, and each call builds its own HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.DeviceInfo.Abstractions;
using Polly;
using Prilarex.Contracts.Repository;
using Prilarex.Exceptions;
using Prilarex.Models;

namespace Prilarex.Repository
{
    /// <summary>
    /// Posts form-encoded requests to the back end and maps the JSON replies, in the style of the
    /// delivery services. Members that nothing calls yet throw.
    /// </summary>
    public partial class GenericRepository : IGenericRepository
    {
        /// <summary>
        /// Posts the fields with the back end's headers and reads the reply as T. Network errors
        /// are retried like the delivery services do; 401 and 403 throw
        /// ServiceAuthenticationException and any other failure HttpRequestExceptionEx.
        /// </summary>
        public static async Task<T> PostFormAsync<T>(string url, params (string Key, string Value)[] fields)
        {
            using HttpClient client = new HttpClient();
            // A new client is made per call with these token, Accept and version headers, so every
            // request sends the same three.
            client.DefaultRequestHeaders.Add("token", "YOUR_API_TOKEN");
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            client.DefaultRequestHeaders.Add("version", "3");
            // A null value is posted as an empty field, so the key still appears in the body.
            var form = new List<KeyValuePair<string, string>>();
            foreach (var field in fields)
                form.Add(new KeyValuePair<string, string>(field.Key, field.Value ?? string.Empty));

            // Only a thrown WebException or HttpRequestException is retried, up to 5 more times,
            // after waits of 2^n seconds: 2, 4, 8, 16, then 32, which is at most 62 seconds in
            // all. An HTTP error status is a normal response and is not retried. The form content
            // is rebuilt inside the lambda, so each attempt posts a fresh body. After the last
            // retry the exception propagates.
            using var response = await Policy.Handle<WebException>((ex) => true).Or<HttpRequestException>().
                WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).
                ExecuteAsync(async () => await client.PostAsync(url, new FormUrlEncodedContent(form)));
            // The body is read before the status checks, so both exceptions carry the server's
            // text.
            var jsonresult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // 401 and 403 are checked first; otherwise they would fall into the generic failure
            // branch below.
            if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized)
                throw new ServiceAuthenticationException(jsonresult);
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestExceptionEx(response.StatusCode, jsonresult);
            // An empty body deserializes to null for reference types, and the maps then receive
            // that null.
            return JsonConvert.DeserializeObject<T>(jsonresult);
        }

        /// <summary>
        /// Reads the reply as T and maps it; on any failure the error is reported under the
        /// reporter's name and null returned, as the callers expect.
        /// </summary>
        internal static async Task<TResult> PostOrNullAsync<T, TResult>(string reporter, string url, Func<T, TResult> map, params (string Key, string Value)[] fields)
            where TResult : class
        {
            // Catches everything, including exceptions thrown by map, such as one raised when a
            // null reply is dereferenced.
            try
            {
                return map(await PostFormAsync<T>(url, fields));
            }
            catch (Exception ex)
            {
                // Reported with the reporter name as the key and the url as the value, so a report
                // shows which caller and endpoint failed.
                Crashes.TrackError(ex, new Dictionary<string, string> { { reporter, url } });
                return null;
            }
        }

        /// <summary>
        /// Wraps a reply in a Response with its mensagem; null on any failure.
        /// </summary>
        private static Task<Response> PostResponseAsync<T>(string url, Func<T, Response> map, params (string Key, string Value)[] fields) =>
            PostOrNullAsync("GenericRepository", url, map, fields);

        /// <summary>
        /// Posts the sign-up fields under the keys name, cpf, email, dataBirth, telephone, gender
        /// and cep; the RegisterClass reply goes whole into Result.
        /// </summary>
        public Task<Response> Register(string urlBase, string name, string cpf, string email, string dataBirth, string telephone, string gender, string cep) =>
            PostResponseAsync<RegisterClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Result = r },
                ("name", name), ("cpf", cpf), ("email", email), ("dataBirth", dataBirth), ("telephone", telephone), ("gender", gender), ("cep", cep));

        /// <summary>
        /// Posts the birth date under dataOfBirth, not the dataBirth key Register uses, and keeps
        /// the LoginClass reply in Result.
        /// </summary>
        public Task<Response> RegisterAgain(string urlBase, string email, string cpf, string dataBirth) =>
            PostResponseAsync<LoginClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Result = r },
                ("email", email), ("cpf", cpf), ("dataOfBirth", dataBirth));

        public Task<T> GetAsync<T>(string uri, string authToken = "") => throw new NotImplementedException();
        public Task<T> PostAsync<T>(string uri, T data, string authToken = "") => throw new NotImplementedException();
        public Task<T> PutAsync<T>(string uri, T data, string authToken = "") => throw new NotImplementedException();
        public Task DeleteAsync(string uri, string authToken = "") => throw new NotImplementedException();
        public Task<R> PostAsync<T, R>(string uri, T data, string authToken = "") => throw new NotImplementedException();
        public Task<Response> AddFace(string urlBase, string id_facebook, string name, string cpf, string email, string gender) => throw new NotImplementedException();
        /// <summary>
        /// The reply is read as a Response itself; IsSuccess is true only when its mensagem is the
        /// string "true".
        /// </summary>
        public Task<Response> DeleteAccount(string urlBase, string id_cript) =>
            PostResponseAsync<Response>(urlBase, r => new Response { IsSuccess = r.Mensagem == "true", Mensagem = r.Mensagem, Retorno = r.Retorno }, ("id_cript", id_cript));
        public Task<Response> MarketsAll(string urlBase, string idCript, string latitude, string longitude) => throw new NotImplementedException();
        /// <summary>
        /// Read as a JObject: mensagem fills both Message and Mensagem, and Result is null when
        /// clubes is missing.
        /// </summary>
        public Task<Response> ClubesAsync(string urlBase, string idcript) =>
            PostResponseAsync<JObject>(urlBase, r => new Response { IsSuccess = true, Message = (string)r["mensagem"], Mensagem = (string)r["mensagem"], Result = r["clubes"]?.ToObject<List<Models.ClubesLista.ClubeClasses>>() },
                ("id_cript", idcript));
        /// <summary>
        /// Success hinges on mensagem being exactly "true"; any other value, or a missing key,
        /// gives IsSuccess false.
        /// </summary>
        public Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo) =>
            PostResponseAsync<JObject>(urlBase, r => new Response { IsSuccess = (string)r["mensagem"] == "true", Mensagem = (string)r["mensagem"], Retorno = (string)r["retorno"] },
                ("id_cript", id_cript), ("id_tipo", id_tipo), ("tipo", tipo));
        /// <summary>
        /// Posts the club id under idClube; Count uses the reply's count field.
        /// </summary>
        public Task<Response> GetListSearchClube(string urlBase, string id_cript, string idClube, string pesquisa) =>
            PostResponseAsync<SearchClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Count = r.Count.ToString(), Banner = r.Banner, Result = r.Produtos },
                ("id_cript", id_cript), ("idClube", idClube), ("pesquisa", pesquisa));
        /// <summary>
        /// Returns the deserialized Response unchanged, so its fields are only what the reply sets.
        /// </summary>
        public Task<Response> RemoverClube(string urlBase, string idcript, string idClube) =>
            PostResponseAsync<Response>(urlBase, r => r, ("id_cript", idcript), ("idClube", idClube));
        public Task<Response> AddDataDevice(string urlBase, string idcript, string idDevice, string model, Platform platform, string version, string device_name, Version versionNumber, Idiom idiom, bool isdevice, string manufacturer, string appversion, string appbuild, string device_id_noti) => throw new NotImplementedException();
        public Task<Response> GetDataHome(string urlBase, string idCript) => throw new NotImplementedException();
        public Task<Response> GetListSearch(string urlBase, string id_cript, string pesquisa) => throw new NotImplementedException();
        public Task<Response> GetListSearch(string urlBase, string id_cript, string idEnc, string pesquisa) => throw new NotImplementedException();
        /// <summary>
        /// Calls PostFormAsync directly: failures throw to the caller instead of returning null,
        /// and nothing is reported.
        /// </summary>
        public Task<DataClube> GetInfoClubes(string urlBase, string id_cript, string idClube) =>
            PostFormAsync<DataClube>(urlBase, ("id_cript", id_cript), ("idClube", idClube));
        /// <summary>
        /// Sends the same fields as ParticiparClube below; only the url tells the two apart.
        /// </summary>
        public Task<DataClube> Remover(string urlBase, string id_cript, string id_clube) =>
            PostFormAsync<DataClube>(urlBase, ("id_cript", id_cript), ("idClube", id_clube));
        public Task<DataClube> ParticiparClube(string urlBase, string id_cript, string id_clube) =>
            PostFormAsync<DataClube>(urlBase, ("id_cript", id_cript), ("idClube", id_clube));
        /// <summary>
        /// NotificationCollection is filled only when mensagem is "true" and is null otherwise,
        /// even if notifications came back.
        /// </summary>
        public Task<Response> GelAllNotifications(string urlBase, string idCript) =>
            PostResponseAsync<NotificationClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, NotificationCollection = r.Mensagem == "true" ? r.Notificacoes : null }, ("id_cript", idCript));
        public Task<Response> PostActiveOffer(string urlBase, string id_cript, string id_offer) => throw new NotImplementedException();
        /// <summary>
        /// Like GetListSearchClube but without a club id; mensagem fills both Message and Mensagem.
        /// </summary>
        public Task<Response> GetAllOffers(string urlBase, string id_cript, string pesquisa) =>
            PostResponseAsync<SearchClass>(urlBase, r => new Response { IsSuccess = true, Message = r.Mensagem, Mensagem = r.Mensagem, Result = r.Produtos, Count = r.Count.ToString(), Banner = r.Banner },
                ("id_cript", id_cript), ("pesquisa", pesquisa));
        public Task<SearchClass> GetAllOffersSearch(string urlBase, string id_cript, string pesquisa) => throw new NotImplementedException();
    }
}

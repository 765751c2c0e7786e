/*
 * Declares one asynchronous gateway for the app's back-end calls. It starts with five generic
 * methods addressed by a URI and an optional token. The rest are feature calls that each take a
 * base URL and, mostly, the user's id_cript identifier. Most feature calls resolve to the shared
 * Response model. A few return typed models such as SearchClass, DataClube or OfertasDiaClass.
 * Several feature interfaces elsewhere repeat some of these exact signatures.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Models.ClubesLista;
using Plugin.DeviceInfo.Abstractions;

namespace Prilarex.Contracts.Repository
{
    public interface IGenericRepository
    {
        /// <summary>
        /// authToken defaults to an empty string, so when a caller omits it an implementation
        /// receives "" rather than null.
        /// </summary>
        Task<T> GetAsync<T>(string uri, string authToken = "");
        /// <summary>
        /// The payload and the reply share the type T; use the two-type overload when the reply has
        /// a different shape.
        /// </summary>
        Task<T> PostAsync<T>(string uri, T data, string authToken = "");
        Task<T> PutAsync<T>(string uri, T data, string authToken = "");
        Task DeleteAsync(string uri, string authToken = "");
        /// <summary>
        /// R is the reply type and T the payload type; R cannot be inferred from the arguments, so
        /// callers must give both type arguments explicitly.
        /// </summary>
        Task<R> PostAsync<T, R>(string uri, T data, string authToken = "");

        #region
        Task<Response> Register(string urlBase, string name, string cpf, string email, string dataBirth, string telephone, string gender, string cep);
        Task<Response> RegisterAgain(string urlBase, string email, string cpf, string dataBirth);
        Task<Response> AddFace(string urlBase, string id_facebook, string name, string cpf, string email, string gender);
        Task<Response> DeleteAccount(string urlBase, string id_cript);
        Task<Response> AddMarket(string urlBase, List<string> dadoMercado, string id_cripts);
        Task<Response> MarketsAll(string urlBase, string idCript, string latitude, string longitude);
        Task<Response> GetMarketsLocation(string urlBase, string idCript, string latitude, string longitude);
        Task<Response> GetMarkets(string urlBase, string idCript, string latitude, string longitude);
        Task<Response> GetAllEnc(string urlBase, string id_cript);
        Task<Response> ClubesAsync(string urlBase, string idcript);
        Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo);
        Task<Response> GetListSearchClube(string urlBase, string id_cript, string idClube, string pesquisa);
        Task<Response> RemoverClube(string urlBase, string idcript, string idClube);
        /// <summary>
        /// Mixes the device-info plugin's Platform, Version and Idiom types with string fields;
        /// device_id_noti is a separate parameter from idDevice.
        /// </summary>
        Task<Response> AddDataDevice(string urlBase, string idcript, string idDevice, string model, Platform platform, string version, string device_name, Version versionNumber, Idiom idiom, bool isdevice, string manufacturer, string appversion, string appbuild, string device_id_noti);
        Task<Response> GetAllAsync(string UrlBase, string id_cript);
        Task<Response> GetDataHome(string urlBase, string idCript);
        Task<Response> GetListSearch(string urlBase, string id_cript, string pesquisa);
        /// <summary>
        /// Overload chosen when four strings are passed, with idEnc before pesquisa; three strings
        /// select the form above, and this form has the same shape as GetListSearchEnc.
        /// </summary>
        Task<Response> GetListSearch(string urlBase, string id_cript, string idEnc, string pesquisa);
        Task<Response> GetListSearchEnc(string urlBase, string id_cript, string idEnc, string pesquisa);
        /// <summary>
        /// Unlike its neighbours, resolves directly to a SearchClass rather than a Response.
        /// </summary>
        Task<SearchClass> GetListSearchEncHome(string urlBase, string id_cript, string pesquisa);
        Task<DataClube> GetInfoClubes(string urlBase, string id_cript, string idClube);
        Task<DataClube> Remover(string urlBase, string id_cript, string id_clube);
        Task<DataClube> ParticiparClube(string urlBase, string id_cript, string id_clube);
        /// <summary>
        /// The base address parameter is named url here, not urlBase, and the result is an
        /// OfertasDiaClass.
        /// </summary>
        Task<OfertasDiaClass> GetAllListaDia(string url, string idcript);
        Task<Response> GelAllNotifications(string urlBase, string idCript);
        Task<Response> GetAllDiscountBarCode(string UrlBase, string id_cript, string id_cupom);
        Task<Response> GetPersonOffer(string urlBase, string id_cript);
        Task<Response> PostActiveOffer(string urlBase, string id_cript, string id_offer);
        Task<Response> GetAllOffers(string urlBase, string id_cript, string pesquisa); 
        /// <summary>
        /// Search variant of GetAllOffers with identical parameters, differing only in returning
        /// SearchClass.
        /// </summary>
        Task<SearchClass> GetAllOffersSearch(string urlBase, string id_cript, string pesquisa);
        #endregion
    }
}

/*
 * Posts the flyer, search and offer requests through PostResponseAsync or PostOrNullAsync, so each
 * returns null on any failure. Two of them return the deserialized reply as it came instead of a
 * Response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Prilarex.Models;

namespace Prilarex.Repository
{
    /// <summary>
    /// Flyers, a flyer's products, the product search, the day's offers and the offers for the customer.
    /// </summary>
    public partial class GenericRepository
    {
        /// <summary>
        /// Read as a JObject; a missing encartes key leaves EncartesCollection null, and a missing
        /// mensagem or retorno gives null strings.
        /// </summary>
        public Task<Response> GetAllEnc(string urlBase, string id_cript) =>
            PostResponseAsync<JObject>(urlBase, r => new Response { IsSuccess = true, Mensagem = (string)r["mensagem"], Retorno = (string)r["retorno"], EncartesCollection = r["encartes"]?.ToObject<List<Encarte>>() },
                ("id_cript", id_cript));

        /// <summary>
        /// Count comes from Produtos.Count, so a reply without produtos throws inside the map and
        /// the call yields null.
        /// </summary>
        public Task<Response> GetListSearchEnc(string urlBase, string id_cript, string idEnc, string pesquisa) =>
            PostResponseAsync<SearchClass>(urlBase, r => new Response { IsSuccess = true, Message = r.Mensagem, Result = r.Produtos, Count = r.Produtos.Count.ToString(), Banner = r.Banner },
                ("id_cript", id_cript), ("id_encarte", idEnc), ("pesquisa", pesquisa));

        public Task<SearchClass> GetListSearchEncHome(string urlBase, string id_cript, string pesquisa) =>
            PostOrNullAsync("GenericRepository", urlBase, (SearchClass r) => r, ("id_cript", id_cript), ("pesquisa", pesquisa));

        public Task<OfertasDiaClass> GetAllListaDia(string url, string idcript) =>
            PostOrNullAsync("GenericRepository", url, (OfertasDiaClass r) => r, ("id_cript", idcript));

        /// <summary>
        /// Count is the reply's own count field, not the size of the product list.
        /// </summary>
        public Task<Response> GetPersonOffer(string urlBase, string id_cript) =>
            PostResponseAsync<OfertasVoceClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Destaque = r.Destaque, ProdutosParaVoce = r.Produtos, Count = r.Count.ToString() },
                ("id_cript", id_cript));
    }
}

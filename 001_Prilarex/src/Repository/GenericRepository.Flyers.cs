using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Linq;
using Prilarex.Models;

namespace Prilarex.Repository
{
    /// <summary>
    /// Flyers, a flyer's products, the product search, the day's offers and the offers for the customer.
    /// </summary>
    public partial class GenericRepository
    {
        public Task<Response> GetAllEnc(string urlBase, string id_cript) =>
            PostResponseAsync<JObject>(urlBase, r => new Response { IsSuccess = true, Mensagem = (string)r["mensagem"], Retorno = (string)r["retorno"], EncartesCollection = r["encartes"]?.ToObject<List<Encarte>>() },
                ("id_cript", id_cript));

        public Task<Response> GetListSearchEnc(string urlBase, string id_cript, string idEnc, string pesquisa) =>
            PostResponseAsync<SearchClass>(urlBase, r => new Response { IsSuccess = true, Message = r.Mensagem, Result = r.Produtos, Count = r.Produtos.Count.ToString(), Banner = r.Banner },
                ("id_cript", id_cript), ("id_encarte", idEnc), ("pesquisa", pesquisa));

        public async Task<SearchClass> GetListSearchEncHome(string urlBase, string id_cript, string pesquisa)
        {
            try
            {
                return await PostFormAsync<SearchClass>(urlBase, ("id_cript", id_cript), ("pesquisa", pesquisa));
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "GenericRepository", urlBase } });
                return null;
            }
        }

        public async Task<OfertasDiaClass> GetAllListaDia(string url, string idcript)
        {
            try
            {
                return await PostFormAsync<OfertasDiaClass>(url, ("id_cript", idcript));
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "GenericRepository", url } });
                return null;
            }
        }

        public Task<Response> GetPersonOffer(string urlBase, string id_cript) =>
            PostResponseAsync<OfertasVoceClass>(urlBase, r => new Response { IsSuccess = true, Mensagem = r.Mensagem, Destaque = r.Destaque, ProdutosParaVoce = r.Produtos, Count = r.Count.ToString() },
                ("id_cript", id_cript));
    }
}

/*
 * Five shopping-cart calls to the back end, each an HTTP form post of fields built from its
 * arguments. Four of them go through PostAsync, which reads the answer as a JObject and turns it
 * into a Response. GetListCompras posts directly and returns the deserialized ProdutosLista, so
 * its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Linq;
using Prilarex.Models;
using Prilarex.Repository;
using Prilarex.Sqlite.Models;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// Posts the cart's items to the back end and reads the cart back. On any failure of a post
    /// the error is reported and a Response with IsSuccess false and the error's text is
    /// returned. Members that nothing calls yet throw.
    /// </summary>
    public class ShoppingCartService : IShoppingCart
    {
        public Task<Response> AddListCompras(string urlBase, string id_cript, string codigo, string nome, string quantidade) =>
            PostAsync(urlBase, ("id_cript", id_cript), ("codigo", codigo), ("nome", nome), ("quantidade", quantidade));

        /// <summary>
        /// The idcript argument is sent under the form key id_cript, the same key the other calls
        /// use.
        /// </summary>
        public Task<Response> AtualizarItemListaCompras(string urlBase, string idcript, string id, string quantidade) =>
            PostAsync(urlBase, ("id_cript", idcript), ("id", id), ("quantidade", quantidade));

        public Task<Response> DeleteListCompras(string urlBase, string id_cript) =>
            PostAsync(urlBase, ("id_cript", id_cript));

        public Task<Response> ExcluirItemListCompras(string urlBase, string idcript, string mi) =>
            PostAsync(urlBase, ("id_cript", idcript), ("mi", mi));

        public Task<ProdutosLista> GetListCompras(string urlBase, string id_cript) =>
            GenericRepository.PostFormAsync<ProdutosLista>(urlBase, ("id_cript", id_cript));

        public Task<Response> AtualizarItemListaComprasNew(string urlBase, string idcript, List<ListShopOnline> listaShop) => throw new NotImplementedException();
        public Task AddListCompras(string urlBase, string idcript, string codigo, object nome, object quantidade) => throw new NotImplementedException();

        private static async Task<Response> PostAsync(string url, params (string Key, string Value)[] fields)
        {
            try
            {
                var result = await GenericRepository.PostFormAsync<JObject>(url, fields);
                // The back end's "mensagem" goes into Message, not Mensagem. IsSuccess holds only
                // when it is exactly "true", so a missing key or any other text counts as failure.
                return new Response { IsSuccess = (string)result["mensagem"] == "true", Message = (string)result["mensagem"], Retorno = (string)result["retorno"] };
            }
            catch (Exception ex)
            {
                // The failing url is reported to App Center under the key ShoppingCartService, and
                // Retorno stays unset on this path.
                Crashes.TrackError(ex, new Dictionary<string, string> { { "ShoppingCartService", url } });
                return new Response { IsSuccess = false, Message = ex.Message };
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Repository;
using Prilarex.Sqlite.Models;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// The customer's cart on the back end: add, change the quantity, remove one, clear and read
    /// it. The back end's mensagem ("true"/"false") is handed back as Message and Mensagem.
    /// </summary>
    public class ShoppingCartService : IShoppingCart
    {
        private static async Task<Response> PostAsync(string url, params (string Key, string Value)[] fields)
        {
            var response = await GenericRepository.PostFormAsync<Response>(url, fields);
            response.Message = response.Mensagem;
            return response;
        }

        public Task<Response> AddListCompras(string urlBase, string id_cript, string codigo, string nome, string quantidade) =>
            PostAsync(urlBase, ("id_cript", id_cript), ("codigo", codigo), ("nome", nome), ("quantidade", quantidade));

        public Task<Response> DeleteListCompras(string urlBase, string id_cript) =>
            PostAsync(urlBase, ("id_cript", id_cript));

        public Task<Response> ExcluirItemListCompras(string urlBase, string idcript, string mi) =>
            PostAsync(urlBase, ("id_cript", idcript), ("mi", mi));

        public Task<Response> AtualizarItemListaCompras(string urlBase, string idcript, string id, string quantidade) =>
            PostAsync(urlBase, ("id_cript", idcript), ("id", id), ("quantidade", quantidade));

        public Task<ProdutosLista> GetListCompras(string urlBase, string id_cript) =>
            GenericRepository.PostFormAsync<ProdutosLista>(urlBase, ("id_cript", id_cript));

        public Task<Response> AtualizarItemListaComprasNew(string v, string idcript, List<ListShopOnline> listaShop) => throw new NotImplementedException();
        public Task AddListCompras(string v, string idcript, string codigo, object nome, object p) => throw new NotImplementedException();
    }
}

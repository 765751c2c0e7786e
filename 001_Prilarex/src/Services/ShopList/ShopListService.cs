/*
 * Sends the whole local shopping list to the back end in one form post and reads the answer as a
 * Response.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Prilarex.Models;
using Prilarex.Repository;
using Prilarex.Sqlite.Models;

namespace Prilarex.Services.ShopList
{
    /// <summary>
    /// The shopping list on the back end; only the sync of the whole local list is called.
    /// </summary>
    public class ShopListService : IShopList
    {
        public async Task<Response> AtualizarItemListaComprasNew(string urlBase, string idcript, List<ListShopOnline> listaShop)
        {
            // The list is serialized with Json.NET into one form field, listaShop. With default
            // settings each item becomes an object keyed id, quantity, codeNumber, imagem_check
            // and productImage.
            var response = await GenericRepository.PostFormAsync<Response>(urlBase, ("id_cript", idcript), ("listaShop", JsonConvert.SerializeObject(listaShop)));
            // Copies the back end's text into Message for callers that read Message. Nothing here
            // catches exceptions.
            response.Message = response.Mensagem;
            return response;
        }

        public Task<Response> AddListCompras(string urlBase, string id_cript, string codigo, string nome, string quantidade) => throw new NotImplementedException();
        public Task<Response> DeleteListCompras(string urlBase, string id_cript) => throw new NotImplementedException();
        public Task<Response> ExcluirItemListCompras(string urlBase, string idcript, string mi) => throw new NotImplementedException();
        public Task<Response> AtualizarItemListaCompras(string urlBase, string idcript, string id, string quantidade, string marcado) => throw new NotImplementedException();
        public Task<ProdutosLista> GetListCompras(string urlBase, string id_cript) => throw new NotImplementedException();
    }
}

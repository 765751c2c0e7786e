using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Sqlite.Models;

namespace Prilarex.Services.ShopList
{
    /// <summary>
    /// The shopping list's calls to the back end; members that nothing calls yet throw.
    /// </summary>
    public class ShopListService : IShopList
    {
        public Task<Response> AddListCompras(string urlBase, string id_cript, string codigo, string nome, string quantidade) => throw new NotImplementedException();
        public Task<Response> DeleteListCompras(string urlBase, string id_cript) => throw new NotImplementedException();
        public Task<Response> ExcluirItemListCompras(string urlBase, string idcript, string mi) => throw new NotImplementedException();
        public Task<Response> AtualizarItemListaCompras(string urlBase, string idcript, string id, string quantidade, string marcado) => throw new NotImplementedException();
        public Task<ProdutosLista> GetListCompras(string urlBase, string id_cript) => throw new NotImplementedException();
        public Task<Response> AtualizarItemListaComprasNew(string v, string idcript, List<ListShopOnline> listaShop) => throw new NotImplementedException();
    }
}

/*
 * Declares asynchronous shopping-list calls; every one resolves to a Response except
 * GetListCompras, which returns a ProdutosLista.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Sqlite.Models;

namespace Prilarex.Services.ShopList
{
    public interface IShopList
    {
        Task<Response> AddListCompras(string urlBase, string id_cript, string codigo, string nome, string quantidade);

        Task<Response> DeleteListCompras(string urlBase, string id_cript);

        Task<Response> ExcluirItemListCompras(string urlBase, string idcript, string mi);

        /// <summary>
        /// Takes a marcado string alongside quantidade, which the matching IShoppingCart method
        /// lacks.
        /// </summary>
        Task<Response> AtualizarItemListaCompras(string urlBase, string idcript, string id, string quantidade, string marcado);

        Task<ProdutosLista> GetListCompras(string urlBase, string id_cript);

        /// <summary>
        /// Sends a whole List&lt;ListShopOnline&gt; in one call instead of one item's id and
        /// quantidade.
        /// </summary>
        Task<Response> AtualizarItemListaComprasNew(string urlBase, string idcript, List<ListShopOnline> listaShop);
    }
}

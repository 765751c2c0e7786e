using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Sqlite.Models;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// Delivery cart calls that mirror IShopList, except the item update here has no marcado
    /// argument.
    /// </summary>
    public interface IShoppingCart
    {
        Task<Response> AddListCompras(string urlBase, string id_cript, string codigo, string nome, string quantidade);

        Task<Response> DeleteListCompras(string urlBase, string id_cript);

        Task<Response> ExcluirItemListCompras(string urlBase, string idcript, string mi);

        Task<Response> AtualizarItemListaCompras(string urlBase, string idcript, string id, string quantidade);

        Task<ProdutosLista> GetListCompras(string urlBase, string id_cript);

        /// <summary>
        /// Sends the whole local SQLite list in one call instead of updating items one at a time.
        /// </summary>
        Task<Response> AtualizarItemListaComprasNew(string urlBase, string idcript, List<ListShopOnline> listaShop);

        /// <summary>
        /// Overload with object-typed nome and quantidade that returns a bare Task, so the caller gets no
        /// Response back.
        /// </summary>
        Task AddListCompras(string urlBase, string idcript, string codigo, object nome, object quantidade);
    }
}

/*
 * Lists products available to buy online for an insert and ERP code, filtered by pesquisa.
 */
using System.Threading.Tasks;
using Prilarex.GlobalClasses;
using Prilarex.Models;

namespace Prilarex.Services.Delivery
{
    public interface IBuyOnline
    {
        Task<Response> GetBuyOnline(string urlBase, string id_cript, string idEnc, string codErp, string pesquisa);
        /// <summary>
        /// Same inputs as GetBuyOnline, but resolves to SearchClass.
        /// </summary>
        Task<SearchClass> GetSearchBuyOnline(string urlBase, string id_cript, string idEnc, string codErp, string pesquisa);
    }
}

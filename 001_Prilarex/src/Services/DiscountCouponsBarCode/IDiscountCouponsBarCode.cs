/*
 * Declares one asynchronous fetch by UrlBase, id_cript and id_cupom, resolving to a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.DiscountCouponsBarCode
{
    public interface IDiscountCouponsBarCode
    {
        Task<Response> GetAllDiscountBarCodeOld(string UrlBase, string id_cript, string id_cupom);
    }
}

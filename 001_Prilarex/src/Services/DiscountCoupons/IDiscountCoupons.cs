/*
 * Declares one asynchronous fetch by UrlBase and id_cript, returning a Response.
 */
using Prilarex.Models;
using System.Threading.Tasks;
namespace Prilarex.Services.DiscountCoupons
{
    public interface IDiscountCoupons
    {
        Task<Response> GetAllAsync(string UrlBase, string id_cript);
    }
}

/*
 * Lists the customer's discount coupons by handing the base URL and the customer's id_cript to a
 * GenericRepository that each instance creates for itself, with no handling of its own.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.DiscountCoupons
{
    /// <summary>
    /// The customer's discount coupons, forwarded to the repository.
    /// </summary>
    public class DiscountCouponsService : IDiscountCoupons
    {
        private readonly IGenericRepository _genericRepository;

        public DiscountCouponsService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> GetAllAsync(string UrlBase, string id_cript) =>
            _genericRepository.GetAllAsync(UrlBase, id_cript);
    }
}

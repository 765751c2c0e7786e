/*
 * Fetches one coupon's data by passing the base URL, customer id and coupon id to its own
 * GenericRepository. The method ending in Old calls the repository's GetAllDiscountBarCode, and
 * any result or exception comes back unchanged.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.DiscountCouponsBarCode
{
    /// <summary>
    /// One coupon's data and QR code link, forwarded to the repository.
    /// </summary>
    public class DiscountCouponsBarCodeService : IDiscountCouponsBarCode
    {
        private readonly IGenericRepository _genericRepository;

        public DiscountCouponsBarCodeService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> GetAllDiscountBarCodeOld(string UrlBase, string id_cript, string id_cupom) =>
            _genericRepository.GetAllDiscountBarCode(UrlBase, id_cript, id_cupom);
    }
}

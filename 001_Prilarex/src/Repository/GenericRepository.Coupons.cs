/*
 * Fetches the customer's coupon list, and one coupon with its QR link, each mapped into a
 * Response, or null on failure.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Repository
{
    /// <summary>
    /// The customer's discount coupons and one coupon's code.
    /// </summary>
    public partial class GenericRepository
    {
        public Task<Response> GetAllAsync(string UrlBase, string id_cript) =>
            PostResponseAsync<DiscountCouponsClass>(UrlBase, r => new Response { IsSuccess = true, Message = r.Mensagem, TotalCupons = r.Total_Cupons, Cupons = r.Cupons },
                ("id_cript", id_cript));

        /// <summary>
        /// Posts id_cript and id_cupom; the coupon lands in Result as a CupomData and the QR link
        /// in LinkQR.
        /// </summary>
        public Task<Response> GetAllDiscountBarCode(string UrlBase, string id_cript, string id_cupom) =>
            PostResponseAsync<DiscountCouponsBarCodeClass>(UrlBase, r => new Response { IsSuccess = true, Message = r.Mensagem, Result = r.Cupom, LinkQR = r.Link_Qr },
                ("id_cript", id_cript), ("id_cupom", id_cupom));
    }
}

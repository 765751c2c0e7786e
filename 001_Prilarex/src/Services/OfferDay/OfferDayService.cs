/*
 * Fetches the day's offer list through a GenericRepository created per instance. It answers an
 * OfertasDiaClass, not a Response.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.OfferDay
{
    /// <summary>
    /// The day's offers, forwarded to the repository.
    /// </summary>
    public class OfferDayService : IOfferDay
    {
        private readonly IGenericRepository _genericRepository;

        public OfferDayService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<OfertasDiaClass> GetAllListaDia(string url, string idcript) =>
            _genericRepository.GetAllListaDia(url, idcript);
    }
}

using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.RadarOffer
{
    /// <summary>
    /// The offers near a beacon; on any failure the error is reported and null returned.
    /// </summary>
    public class RadarOfferService : IRadarOffer
    {
        public Task<Response> GetOfferBeacon(string urlBase, string id, string minor, string major, string idCript) =>
            GenericRepository.PostOrNullAsync("RadarOfferService", urlBase,
                (RadarOfferClass result) => new Response { IsSuccess = result.Mensagem == "true", Mensagem = result.Mensagem, Codigo = result.Codigo, Result = result },
                ("id_cript", idCript), ("id", id), ("major", major), ("minor", minor));
    }
}

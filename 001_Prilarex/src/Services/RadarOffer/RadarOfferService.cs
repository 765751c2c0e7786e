using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.RadarOffer
{
    /// <summary>
    /// The offers near a beacon; on any failure the error is reported and null returned.
    /// </summary>
    public class RadarOfferService : IRadarOffer
    {
        public async Task<Response> GetOfferBeacon(string urlBase, string id, string minor, string major, string idCript)
        {
            try
            {
                var result = await GenericRepository.PostFormAsync<RadarOfferClass>(urlBase, ("id_cript", idCript), ("id", id), ("major", major), ("minor", minor));
                return new Response { IsSuccess = result.Mensagem == "true", Mensagem = result.Mensagem, Codigo = result.Codigo, Result = result };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "RadarOfferService", urlBase } });
                return null;
            }
        }
    }
}

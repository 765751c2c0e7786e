using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Linq;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// The delivery flyers (retorna_encartes); on any failure the error is reported and null
    /// returned, as the caller expects.
    /// </summary>
    public class BookletService : IBooklet
    {
        public async Task<Response> GetBooklet(string urlBase, string id_cript)
        {
            try
            {
                var result = await GenericRepository.PostFormAsync<JObject>(urlBase, ("id_cript", id_cript));
                return new Response { IsSuccess = true, Mensagem = (string)result["mensagem"], Retorno = (string)result["retorno"], EncartesCollection = result["encartes"]?.ToObject<List<Encarte>>() };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "BookletService", urlBase } });
                return null;
            }
        }
    }
}

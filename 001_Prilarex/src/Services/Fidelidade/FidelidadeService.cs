using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Fidelidade
{
    /// <summary>
    /// The customer's points, savings and purchases; null when the request fails.
    /// </summary>
    public class FidelidadeService : IFidelidade
    {
        public async Task<Response> GetAllAsync(string UrlBase, string id_cript)
        {
            try
            {
                var result = await GenericRepository.PostFormAsync<ScoreClass>(UrlBase, ("id_cript", id_cript));
                return new Response
                {
                    IsSuccess = true,
                    Mensagem = result.Mensagem,
                    Usuario = result.Usuario,
                    Compras = result.Compras
                };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "FidelidadeService", UrlBase } });
                return null;
            }
        }
    }
}

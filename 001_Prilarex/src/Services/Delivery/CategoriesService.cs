using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Repository;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// The categories of a flyer (retorna_categorias_encarte); on any failure the error is
    /// reported and null returned, as the caller expects.
    /// </summary>
    public class CategoriesService : ICategories
    {
        public async Task<Response> GetCategories(string urlBase, string id_cript, string idEnc)
        {
            try
            {
                var result = await GenericRepository.PostFormAsync<CategoriesClass>(urlBase, ("id_cript", id_cript), ("idEnc", idEnc));
                return new Response { IsSuccess = true, Result = result, Mensagem = result.Mensagem, Codigo = result.Codigo, CategoriasCollection = result.Categorias };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "CategoriesService", urlBase } });
                return null;
            }
        }
    }
}

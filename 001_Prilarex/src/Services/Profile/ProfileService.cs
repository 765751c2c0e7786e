using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Profile
{
    /// <summary>
    /// The customer's profile from the back end. On any failure the error is reported and null
    /// returned. Members that nothing calls yet throw.
    /// </summary>
    public class ProfileService : IProfile
    {
        public async Task<Response> GetPersonData(string urlBase, string idCript)
        {
            try
            {
                var profile = await GenericRepository.PostFormAsync<ProfileClass>(urlBase, ("id_cript", idCript));
                return new Response { IsSuccess = profile.Mensagem == "true", Mensagem = profile.Mensagem, Result = profile };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "ProfileService", urlBase } });
                return null;
            }
        }

        public Task<Response> Update(string urlBase, string id_cript, string nome, string celular, string email, string ano_nasc, string genero, string estado, string cidade, string bairro, string cep) => throw new NotImplementedException();
        public Task<Response> AddPhoto(string urlBase, string idCript, byte[] data) => throw new NotImplementedException();
    }
}

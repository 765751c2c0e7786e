using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Profile
{
    /// <summary>
    /// The customer's profile: read, update and photo upload (the photo's bytes go as base 64).
    /// </summary>
    public class ProfileService : IProfile
    {
        public async Task<Response> GetPersonData(string urlBase, string idCript)
        {
            try
            {
                var profile = await GenericRepository.PostFormAsync<ProfileClass>(urlBase, ("id_cript", idCript));
                return new Response { IsSuccess = profile.Mensagem == "true", Mensagem = profile.Mensagem, Retorno = profile.Retorno, Result = profile };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "ProfileService", urlBase } });
                return null;
            }
        }

        public async Task<Response> Update(string urlBase, string id_cript, string nome, string celular,
                     string email, string ano_nasc, string genero, string estado,
                     string cidade, string bairro, string cep)
        {
            try
            {
                return await GenericRepository.PostFormAsync<Response>(urlBase, ("id_cript", id_cript), ("nome", nome), ("celular", celular),
                    ("email", email), ("ano_nasc", ano_nasc), ("genero", genero), ("estado", estado), ("cidade", cidade), ("bairro", bairro), ("cep", cep));
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "ProfileService", urlBase } });
                return null;
            }
        }

        public async Task<Response> AddPhoto(string urlBase, string idCript, byte[] data)
        {
            try
            {
                var photo = await GenericRepository.PostFormAsync<UploadFotoClass>(urlBase, ("id_cript", idCript), ("data", Convert.ToBase64String(data)));
                return new Response { IsSuccess = photo.Mensagem == "true", Mensagem = photo.Mensagem, Result = photo };
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "ProfileService", urlBase } });
                return null;
            }
        }
    }
}

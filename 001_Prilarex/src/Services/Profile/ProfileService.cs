/*
 * Three profile posts through GenericRepository.PostOrNullAsync. Each uses a mapper that turns the
 * back end's JSON type into a Response, and each reports errors under the name ProfileService.
 */
using System;
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Profile
{
    /// <summary>
    /// The customer's profile: read, update and photo upload (the photo's bytes go as base 64).
    /// Each answers null when the request fails.
    /// </summary>
    public class ProfileService : IProfile
    {
        /// <summary>
        /// Success needs Mensagem to be exactly "true", and callers find the profile fields in
        /// Result.
        /// </summary>
        public Task<Response> GetPersonData(string urlBase, string idCript) =>
            GenericRepository.PostOrNullAsync("ProfileService", urlBase,
                (ProfileClass profile) => new Response { IsSuccess = profile.Mensagem == "true", Mensagem = profile.Mensagem, Retorno = profile.Retorno, Result = profile },
                ("id_cript", idCript));

        public Task<Response> Update(string urlBase, string id_cript, string nome, string celular,
                     string email, string ano_nasc, string genero, string estado,
                     string cidade, string bairro, string cep) =>
            GenericRepository.PostOrNullAsync("ProfileService", urlBase, (Response response) => response, ("id_cript", id_cript), ("nome", nome), ("celular", celular),
                ("email", email), ("ano_nasc", ano_nasc), ("genero", genero), ("estado", estado), ("cidade", cidade), ("bairro", bairro), ("cep", cep));

        public Task<Response> AddPhoto(string urlBase, string idCript, byte[] data) =>
            GenericRepository.PostOrNullAsync("ProfileService", urlBase,
                (UploadFotoClass photo) => new Response { IsSuccess = photo.Mensagem == "true", Mensagem = photo.Mensagem, Result = photo },
                ("id_cript", idCript), ("data", Convert.ToBase64String(data)));
    }
}

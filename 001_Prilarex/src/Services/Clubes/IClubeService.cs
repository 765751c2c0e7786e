/*
 * Club operations: listing, searching, joining, leaving, liking offers and fetching club details.
 * Most calls resolve to Response.
 */
using Prilarex.Models;
using Prilarex.Models.ClubesLista;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prilarex.Services.Clubes
{
    public interface IClubeService
    {
        /// <summary>
        /// Synchronous, with no base URL or user id, unlike the other calls.
        /// </summary>
        IEnumerable<ClubeClasses> GetAllClubs();

        //Busca Pesquisa

        Task<Response> ClubesAsync(string urlBase, string idcript);

        Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo);

        Task<Response> GetListSearchClube(string urlBase, string id_cript, string idClube, string pesquisa);

        Task<Response> RemoverClube(string urlBase, string idcript, string idClube);

        /// <summary>
        /// Joining and fetching club details resolve to the typed DataClube model rather than
        /// Response.
        /// </summary>
        Task<DataClube> ParticiparClube(string urlBase, string idcript, string idClube);

        Task<DataClube> GetInfoClubes(string urlBase, string idCript, string idClube);
    }
}

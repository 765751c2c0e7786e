/*
 * Builds each club endpoint's address by appending a path to the global base URL. It passes the
 * customer's id and the club's id to the repository, which returns the reply as a DataClube.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Data
{
    /// <summary>
    /// ClubesView's calls to the back end's club endpoints, through the repository.
    /// </summary>
    public class ClubesManager
    {
        /// <summary>
        /// Created directly instead of resolved from AppContainer, so each manager holds its own
        /// repository instance.
        /// </summary>
        private readonly IGenericRepository _genericRepository = new GenericRepository();

        public Task<DataClube> GetInfoClubes(string idcript, string idClube) =>
            _genericRepository.GetInfoClubes(GlobalVariablesClass.urlPrilarex + "informacoes_clube", idcript, idClube);

        public Task<DataClube> Participar(string idcript, string idClube) =>
            _genericRepository.ParticiparClube(GlobalVariablesClass.urlPrilarex + "participar_do_clube", idcript, idClube);

        public Task<DataClube> Remover(string idcript, string idClube) =>
            _genericRepository.Remover(GlobalVariablesClass.urlPrilarex + "remover_do_clube", idcript, idClube);
    }
}

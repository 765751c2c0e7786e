/*
 * Two form posts to endpoints built by appending a fixed name to GlobalVariablesClass.urlPrilarex,
 * so that base must already end with its path separator.
 */
using System.Threading.Tasks;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.Market
{
    /// <summary>
    /// A market's departments that have beacons, and a department's offers.
    /// </summary>
    public class DepartamentoBeaconManager
    {
        /// <summary>
        /// Neither call catches exceptions, so a failed post reaches the caller.
        /// </summary>
        public Task<DepartamentosBeaconClass> GetAllDpto(string id_cript, string idMercado) =>
            GenericRepository.PostFormAsync<DepartamentosBeaconClass>(GlobalVariablesClass.urlPrilarex + "retorna_departamentos_beacon", ("id_cript", id_cript), ("idMercado", idMercado));

        public Task<OfertasBeaconClass> GetOfertasDpto(string id_cript, string idDepartamento) =>
            GenericRepository.PostFormAsync<OfertasBeaconClass>(GlobalVariablesClass.urlPrilarex + "retorna_ofertas_beacon", ("id_cript", id_cript), ("idDepartamento", idDepartamento));
    }
}

using System.Threading.Tasks;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.RadarOffer
{
    /// <summary>
    /// The markets that have beacons, for connecting by hand.
    /// </summary>
    public class EncarteManager
    {
        public Task<MercadosBeaconClass> GetAll(string id_cript) =>
            GenericRepository.PostFormAsync<MercadosBeaconClass>(GlobalVariablesClass.urlPrilarex + "retorna_mercados_beacon", ("id_cript", id_cript));
    }
}

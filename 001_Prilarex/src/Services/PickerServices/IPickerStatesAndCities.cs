/*
 * Declares one parameterless asynchronous fetch returning a StatesAndCities result.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.PickerServices
{
    public interface IPickerStatesAndCities
    {
        Task<StatesAndCities> GetEstadosCity();
    }
}

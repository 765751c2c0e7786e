using Prilarex.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Prilarex.Models.Movies.MoviesNewClass;

namespace Prilarex.Services.Catalog
{
    public interface ICatalogDataService
    {
        /// <summary>
        /// Returns all pies
        /// </summary>
        Task<IEnumerable<Pie>> GetAllPiesAsync();

        /// <summary>
        /// Returns the pie of the week
        /// </summary>
        Task<IEnumerable<Pie>> GetPiesOfTheWeekAsync();

        /// <summary>
        /// Resultado resolves through the using static on MoviesNewClass; page selects which result
        /// page is returned.
        /// </summary>
        Task<List<Resultado>> GetAllMoviesAsync(int page);

    }
}

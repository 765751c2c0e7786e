namespace Prilarex.Models.Movies
{
    public class MoviesNewClass
    {
        /// <summary>
        /// One movie of the catalogue's results.
        /// </summary>
        public class Resultado
        {
        }
    }
}

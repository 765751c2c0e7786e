/*
 * Checks back-end reachability, resolving to a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Connection
{
    public interface IConnectionServiceold
    {
        Task<Response> CheckConnection();
    }
}

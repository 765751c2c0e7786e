using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Services.General;

namespace Prilarex.Helpers
{
    /// <summary>
    /// The connection check for code made without the connection service.
    /// </summary>
    public static class ConnectivityHelper
    {
        public static Task<Response> CheckConnection() => new ConnectionService().CheckConnection();
    }
}

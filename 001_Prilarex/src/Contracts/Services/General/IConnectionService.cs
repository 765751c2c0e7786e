/*
 * Reports network connectivity: a current flag, a change event, and an awaitable back-end
 * connection check.
 */
using Prilarex.Models;
using Plugin.Connectivity.Abstractions;
using System.Threading.Tasks;

namespace Prilarex.Contracts.Services.General
{
    public interface IConnectionService
    {
        bool IsConnected { get; }
        /// <summary>
        /// Uses the connectivity plugin's own handler type, so subscribers receive its event
        /// arguments.
        /// </summary>
        event ConnectivityChangedEventHandler ConnectivityChanged;

        #region
        Task<Response> CheckConnection();

        #endregion
    }
}

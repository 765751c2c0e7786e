/*
 * Exposes the device's connectivity from the CrossConnectivity singleton: a flag read afresh on
 * each access, the change event, and a check that answers an already completed Response task.
 */
using System.Threading.Tasks;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Prilarex.Contracts.Services.General;
using Prilarex.Models;

namespace Prilarex.Services.General
{
    /// <summary>
    /// The device's network state, through Plugin.Connectivity.
    /// </summary>
    public class ConnectionService : IConnectionService
    {
        public bool IsConnected => CrossConnectivity.Current.IsConnected;

        /// <summary>
        /// Handlers are attached to the plugin's singleton, not to this object, so they keep firing
        /// until they are removed with the same delegate.
        /// </summary>
        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add => CrossConnectivity.Current.ConnectivityChanged += value;
            remove => CrossConnectivity.Current.ConnectivityChanged -= value;
        }

        public Task<Response> CheckConnection()
        {
            var response = IsConnected
                ? new Response { IsSuccess = true }
                : new Response { IsSuccess = false, Message = "Verifique sua conexão com a internet." };
            return Task.FromResult(response);
        }
    }
}

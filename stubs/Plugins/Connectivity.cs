// Stand-in for Plugin.Connectivity: the device's network is on unless PRILAREX_OFFLINE is "1".
using System;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        public bool IsConnected => Environment.GetEnvironmentVariable("PRILAREX_OFFLINE") != "1";

        /// <summary>
        /// Never raised here; the plugin raises it whenever the connection changes.
        /// </summary>
        public event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}

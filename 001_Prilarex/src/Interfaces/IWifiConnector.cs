/*
 * Wi-Fi helpers: join a network and report the SSID, connection type and nearby networks.
 */
using System;


namespace Prilarex.Interfaces
{
    public interface IWifiConnector
    {
        bool ConnectToWifi(string ssid, string password);

        String SSIDWIFI();

        string TipoConexao();

        string EncontrarRedes();
    }
}

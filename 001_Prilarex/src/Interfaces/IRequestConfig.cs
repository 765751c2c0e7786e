/*
 * Platform checks that request Bluetooth and location, each reporting success.
 */
namespace Prilarex.Interfaces
{
    public interface IRequestConfig
    {
        bool HabilitarBluetooth();
        bool HabilitarLocation();

        bool HabilitarLocationMercado();

        bool GetBestProvider();
    }
}

/*
 * Tells whether the machine is offline, so that covers and home data are not requested without a
 * network.
 */
using System.Net.NetworkInformation;

internal sealed class ConnectionMonitor
{
    public static ConnectionMonitor Instance { get; } = new ConnectionMonitor();

    public bool IsOffline()
    {
        return !NetworkInterface.GetIsNetworkAvailable();
    }
}

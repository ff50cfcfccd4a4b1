// Stand-in for the engine's old UnityEngine.Network / NetworkPlayer (the engine is not available here): the
// address of this machine on its local network.
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
    public struct NetworkPlayer
    {
        public string ipAddress
        {
            get
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    foreach (UnicastIPAddressInformation a in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (a.Address.AddressFamily == AddressFamily.InterNetwork) return a.Address.ToString();
                    }
                }
                return IPAddress.Loopback.ToString();
            }
        }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }
}

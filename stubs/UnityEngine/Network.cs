// Stand-in for the Unity engine's legacy Network class: this machine as a network player, with the
// IPv4 address of its first working network interface (the loopback address when there is none).
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
    public struct NetworkPlayer
    {
        public string ipAddress;
    }

    public static class Network
    {
        public static NetworkPlayer player
        {
            get
            {
                NetworkPlayer me = new NetworkPlayer();
                me.ipAddress = "127.0.0.1";
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    foreach (UnicastIPAddressInformation a in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            me.ipAddress = a.Address.ToString();
                            return me;
                        }
                    }
                }
                return me;
            }
        }
    }
}

// Plain stand-in for the maker's dial-up (RAS/PPPoE) manager: this machine has no dial-up
// device. Entries are the files in /etc/ppp/peers; Connect and Disconnects only keep the state
// and log it; the addresses are this machine's own IPv4 addresses.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace X.CommLib.Net.RasManagement
{
    public enum RasDialBookType
    {
        Auto
    }

    public static class RasUtility
    {
        private const string PeersDirectory = "/etc/ppp/peers";

        private static string connectedEntry;

        public static string[] GetPppoeRasEntrsName(RasDialBookType bookType)
        {
            if (!Directory.Exists(PeersDirectory))
                return new string[0];
            return Directory.GetFiles(PeersDirectory).Select(Path.GetFileName).ToArray();
        }

        public static void Connect(string entry, RasDialBookType bookType)
        {
            connectedEntry = entry;
            Console.WriteLine("RAS: connected {0}", entry);
        }

        public static void Disconnects()
        {
            Console.WriteLine("RAS: disconnected {0}", connectedEntry);
            connectedEntry = null;
        }

        /// <summary>
        /// This machine's IPv4 addresses while an entry is connected; none otherwise.
        /// </summary>
        public static string[] GetActiveConnectionsIpAddress()
        {
            if (connectedEntry == null)
                return new string[0];
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                .SelectMany(nic => nic.GetIPProperties().UnicastAddresses)
                .Where(address => address.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(address => address.Address.ToString())
                .ToArray();
        }
    }
}

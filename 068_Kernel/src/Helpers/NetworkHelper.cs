/*
 * Finds this machine's IPv4 addresses as strings. LocalIPAddress resolves the machine name through
 * DNS and takes the first IPv4 entry. If that lookup throws a SocketException, it scans the
 * unicast addresses of the network interfaces instead, and any other failure yields "".
 * GetLocalIpAddresses lists every IPv4 address that DNS gives for the host name, or an empty list
 * on any error. GetRedundancyLocalIp checks that list for the two server addresses in the project
 * settings, Server1 first, and otherwise falls back to LocalIPAddress.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using ConfigSuite.ProjectSettings;

namespace Kernel.Helpers
{
    public abstract class NetworkHelper
    {
        public static string LocalIPAddress
        {
            get
            {
                // Stays "" when no IPv4 address is found on either path.
                string address = "";
                try
                {
                    IPHostEntry host;

                    // LocalMachineName does its own DNS lookup, so a failure there is also caught
                    // by the handlers below.
                    host = Dns.GetHostEntry(LocalMachineName);

                    foreach (IPAddress ip in host.AddressList)
                    {
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                        {
                            address = ip.ToString();
                            // Only the first IPv4 entry in DNS order is used; later addresses are
                            // ignored.
                            break;
                        }
                    }
                }
                catch (SocketException)
                {
                    // The fallback reads the adapters directly without DNS; the first IPv4 found
                    // in adapter order wins, which can be a loopback address if that interface is
                    // listed first.
                    System.Net.NetworkInformation.NetworkInterface[] interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                    for (int i = 0; i < interfaces.Length; i++)
                    {
                        foreach (System.Net.NetworkInformation.UnicastIPAddressInformation ip in interfaces[i].GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                address = ip.Address.ToString();
                                // Returning here exits the getter at once with the first IPv4
                                // match across all interfaces.
                                return address;
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception other than SocketException ends up here and gives an empty
                    // result.
                    address = "";
                }

                return address;
            }
        }

        public static List<string> GetLocalIpAddresses()
        {
            List<string> ipAddresses = new List<string>();
            try
            {
                // All exceptions are swallowed, so a DNS failure yields an empty list rather than
                // an error.
                foreach (var ip in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    //adding only ipv4
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    { ipAddresses.Add(ip.ToString()); }
                }
            }
            catch
            {
            }
            return ipAddresses;
        }

        ///<summary>
        /// Method determin if the current PC is running within server1 or server2 and when it is running on the project's server of one of these servers, it return that server's IP. Otherwise it will return the local IP
        /// </summary>
        public static string GetRedundancyLocalIp()
        {
            string strIp;
            List<string> localipadresses = GetLocalIpAddresses();

            if (localipadresses.Contains(ProjectSettingsHandler.Server1))
            {
                strIp = ProjectSettingsHandler.Server1;
            }
            else if (localipadresses.Contains(ProjectSettingsHandler.Server2))
            {
                strIp = ProjectSettingsHandler.Server2;
            }
            else
            {
                strIp = LocalIPAddress;
            }
            return strIp;
        }

        public static string LocalMachineName
        {
            get
            {
                // Resolves the short host name into the name DNS returns; a lookup failure throws
                // to the caller.
                return Dns.GetHostEntry(Dns.GetHostName()).HostName;
            }
        }
    }
}

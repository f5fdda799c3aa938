/*
 * Finds this machine's IPv4 addresses and picks one to report. LocalIPAddress asks DNS about the
 * host name from LocalMachineName and falls back to the network interfaces when a SocketException
 * occurs. GetLocalIpAddresses lists every IPv4 address DNS returns. GetRedundancyLocalIp checks
 * that list against the two configured server addresses and otherwise falls back to
 * LocalIPAddress.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using ConfigSuite;
using ConfigSuite.ProjectSettings;

namespace Kernel.Helpers
{
public abstract class NetworkHelper
{
    public static string LocalIPAddress
    {
        // Returns the first IPv4 entry found, or an empty string when there is none or an error
        // other than SocketException occurs. LocalMachineName is read inside the try, so a failed
        // name lookup also leads to the interface fallback.
        get
        {
            var localIp = "";

            try
            {
                var ipAddresses = Dns.GetHostEntry(LocalMachineName).AddressList;

                for (var i = 0; i < ipAddresses.Length; i++)
                {
                    System.Net.IPAddress ipAddress = ipAddresses[i];

                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        localIp = ipAddress.ToString();
                        return localIp;
                    }
                }
            }
            catch (SocketException)
            {
                // Exceptions raised in this fallback are not caught by the general catch below,
                // because sibling catch clauses only cover the try block.
                var networkInterfaceArray = NetworkInterface.GetAllNetworkInterfaces();

                for (var i = 0; i < networkInterfaceArray.Length; i++)
                {
                    var e1 = networkInterfaceArray[i].GetIPProperties().UnicastAddresses.GetEnumerator();

                    try
                    {
                        while (e1.MoveNext())
                        {

                            UnicastIPAddressInformation unicastIpAddressInformation = e1.Current;

                            if (unicastIpAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                localIp = unicastIpAddressInformation.Address.ToString();
                                return localIp;
                            }
                        }
                    }
                    finally
                    {
                        // Releases the enumerator even when the loop returns early.
                        e1?.Dispose();
                    }
                }
            }
            catch
            {
                localIp = "";
            }

            return localIp;
        }
    }

    /// <summary>
    /// Only IPv4 addresses are kept, and any failure yields an empty list rather than an exception.
    /// </summary>
    public static List<string> GetLocalIpAddresses()
    {
        var ipList = new List<string>();

        try
        {
            var hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (var curAddr in hostAddresses)
            {

                if (curAddr.AddressFamily == AddressFamily.InterNetwork)
                {
                    ipList.Add(curAddr.ToString());
                }
            }
        }
        catch{}

        return ipList;
    }
    
    /// <summary>
    /// Server1 wins when both configured addresses are local. For example, if this host holds only
    /// the Server2 address, Server2 is returned, and if it holds neither, the DNS-based
    /// LocalIPAddress is used.
    /// </summary>
    public static string GetRedundancyLocalIp()
    {
        string result;
        var ipList = GetLocalIpAddresses();
        if (ipList.Contains(ProjectSettingsHandler.Server1))
        {
            result = ProjectSettingsHandler.Server1;
        }
        else if (ipList.Contains(ProjectSettingsHandler.Server2))
        {
            result = ProjectSettingsHandler.Server2;
        }
        else
        {
            result = LocalIPAddress;
        }

        return result;
    }  
    
    /// <summary>
    /// Resolves through DNS to get the full host name, so it throws SocketException when resolution
    /// fails.
    /// </summary>
    public static string LocalMachineName => Dns.GetHostEntry(Dns.GetHostName()).HostName;
}
}

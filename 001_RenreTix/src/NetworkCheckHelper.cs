/*
 * Checks whether the PC can reach and resolve the configured device over the network, and reads or
 * installs the Bonjour prerequisite. Results pass through static state on GARNOTIXDataProvider.
 * CheckNetworkConnection sets IsErrorOccured and Errorcode. AnalysingIP and
 * CheckBonjourNameResolution both overwrite IsNameBasedDriverInstallationRequired, so whichever
 * runs last decides that flag. AnalysingIP combines the cached DHCP flag with a subnet comparison
 * built on GetNetworkAddress. CheckBonjourNameResolution resolves a name by DNS and pings it after
 * a WinINet offline check. AnalysingIP, CheckNetworkConnection, GetInstalledBonjourDetails and
 * InstallBonjour catch and log every exception instead of throwing.
 */
namespace RenreTix
{
    using RenreTix.Interfaces;
    using RenreTix.Utilities;
    using Microsoft.Win32;
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;

    public class NetworkCheckHelper : INetworkChecker
    {        
        /// <summary>
        /// Bit values for the flags word that InternetGetConnectedState fills in. Only
        /// InternetConnectionOffline is tested, in HasConnection.
        /// </summary>
        [Flags]
        private enum ConnectionStatusEnum : int
        {
            InternetConnectionModem = 0x1,
            InternetConnectionLan = 0x2,
            InternetConnectionProxy = 0x4,
            InternetRasInstalled = 0x10,
            InternetConnectionOffline = 0x20,
            InternetConnectionConfigured = 0x40
        }

        #region GARNOTIX Configuration Verification

        /// <summary>
        /// Proves the device is reachable by opening a TCP connection to BPSIpAddress on
        /// Constants.PortNumber. A refused or timed-out connect throws and lands in the catch,
        /// which sets the same error flag and code as an unconnected socket. Callers therefore only
        /// need IsErrorOccured and Errorcode.
        /// </summary>
        bool INetworkChecker.CheckNetworkConnection()
        {
            var isConnectedtoGARNOTIX = false;
            try
            {
                // The socket is disposed when this block is left, whether or not it connected.
                using var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(GARNOTIXDataProvider.BPSIpAddress, Constants.PortNumber);
                isConnectedtoGARNOTIX = socket.Connected;

                if (isConnectedtoGARNOTIX)
                {
                    GARNOTIXDataProvider.IsErrorOccured = false;
                    // Shuts the connection down gracefully before the using declaration disposes
                    // the socket.
                    socket.Disconnect(true);
                }
                else
                {
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                }
            }
            catch (Exception ex)
            {
                GARNOTIXDataProvider.IsErrorOccured = true;
                GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return isConnectedtoGARNOTIX;
        }

        /// <summary>
        /// Name-based installation is chosen only when the device uses DHCP and shares a subnet
        /// with a local adapter. The flag is reset to false first, so a thrown exception or a
        /// failed check leaves it false. The &amp;&amp; skips the subnet scan entirely when DHCP is
        /// off.
        /// </summary>
        public bool AnalysingIP()
        {
            var isSuccess = false;

            try
            {
                GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired = false;
                if (CheckStaticOrDHCP() && CheckSameSubnet())
                {
                    GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired = true;
                    isSuccess = true;
                }

                GARNOTIXLog.WriteLogMsg("AnalysingIp():  GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired:" + GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired.ToString());
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }

            return isSuccess;
        }

        private bool CheckSameSubnet()
        {
            var issameSubnet = false;
            try
            {
                var networkToConnectTo = GetNetworkAddress(GARNOTIXDataProvider.BPSIpAddress,
                    GARNOTIXDataProvider.GARNOTIXSubnetMask);
                foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces()
                    .Where(ni => ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                {
                    Console.WriteLine(networkInterface.Name);
                    foreach (var networkIPAddress in networkInterface.GetIPProperties()
                        .UnicastAddresses.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        .Select(ip => GetNetworkAddress(ip.Address, ip.IPv4Mask)))
                    {
                        // A local address whose mask is null or zero maps to null, and
                        // Equals(null) is false, so such an address never matches. If the device's
                        // own network address came out null, this call throws on the first
                        // comparison and the catch returns false.
                        issameSubnet = networkToConnectTo.Equals(networkIPAddress);
                        if (issameSubnet)
                            break;
                    }
                    if (issameSubnet)
                        break;
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            GARNOTIXLog.WriteLogMsg("CheckSameSubnet:isSameSubnet=" + issameSubnet);
            return issameSubnet;
        }

        /// <summary>
        /// ANDs the address with the mask byte by byte, which gives the network address. It returns
        /// null when subnetMask is null.
        /// </summary>
        public IPAddress GetNetworkAddress(IPAddress ipAddress, IPAddress subnetMask)
        {
            byte[] networkAddress = null;
            // A mask equal to Constants.ZeroIPAddress is handled like a missing one: no bytes are
            // combined and null is returned.
            if ((subnetMask != null) && (!Equals(subnetMask, IPAddress.Parse(Constants.ZeroIPAddress))))
            {
                GARNOTIXLog.WriteLogMsg("GetNetworkAddress:IPAddress=" + ipAddress);
                GARNOTIXLog.WriteLogMsg("GetNetworkAddress:Subnet=" + subnetMask);
                byte[] ipAdressBytes = ipAddress.GetAddressBytes();
                if (subnetMask != null)
                {
                    byte[] subnetMaskBytes = subnetMask.GetAddressBytes();
                    GARNOTIXLog.WriteLogMsg("GetNetworkAddress:ipAdressBytes length=" + ipAdressBytes.Length);
                    GARNOTIXLog.WriteLogMsg("GetNetworkAddress:subnetMaskBytes=" + subnetMaskBytes.Length);
                    // A mismatch is logged only. The AND loop below runs over the address length
                    // either way.
                    if (ipAdressBytes.Length != subnetMaskBytes.Length)
                    {
                        GARNOTIXLog.WriteLogMsg("Lengths of IP address and subnet mask do not match.");
                    }
                    networkAddress = new byte[ipAdressBytes.Length];
                    for (var i = 0; i < networkAddress.Length; i++)
                    {
                        networkAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
                    }
                }
                GARNOTIXLog.WriteLogMsg("GetNetworkAddress:BroadcastAddress=" + networkAddress);
            }
            return networkAddress == null ? null : new IPAddress(networkAddress);
        }

        /// <summary>
        /// Only reads the cached IsBNCDHCPEnabled flag and does not query the device.
        /// </summary>
        private static bool CheckStaticOrDHCP()
        {
            var returnResult = false;

            try
            {
                if (GARNOTIXDataProvider.IsBNCDHCPEnabled)
                {
                    returnResult = true;
                }                
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return returnResult;
        }

        #endregion GARNOTIX Configuration Verification

        #region Bonjour installation and Name resolution

        /// <summary>
        /// Appends Constants.LocalString to the printer port name and pings the result. The outcome
        /// overwrites IsNameBasedDriverInstallationRequired, replacing any value AnalysingIP
        /// stored.
        /// </summary>
        public bool CheckBonjourNameResolution()
        {
            GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired = PingHost(GARNOTIXDataProvider.PrinterPortName + Constants.LocalString);
            return GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired;
        }

        /// <summary>
        /// The installed version comes from the Version value under the HKLM Bonjour key, or null
        /// when the key or value is missing. The bundled version is the ProductVersion of the setup
        /// MSI in the application's prerequisites folder. If reading the MSI throws, the installed
        /// version is already stored and the bundled one keeps its previous value.
        /// </summary>
        void INetworkChecker.GetInstalledBonjourDetails()
        {
            try
            {
                var bonjourReg = Registry.LocalMachine.OpenSubKey("Software\\Apple Inc.\\Bonjour");
                RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion = bonjourReg != null && bonjourReg.GetValue("Version") != null ? new Version(bonjourReg.GetValue("Version").ToString()) : null;
                GARNOTIXLog.WriteLogMsg("InstalledBonjourVersion: " + RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion);

                RenreTixInitialization.GlobalSettingsProvider.CurrentBonjourVersion = new Version(GetMsiVersion(Constants.ApplicationDir + Constants.BackSlashPreRequisites + Constants.BonjourSetupFile));
                GARNOTIXLog.WriteLogMsg("CurrentBonjourVersion: " + RenreTixInitialization.GlobalSettingsProvider.CurrentBonjourVersion);
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Opens the MSI read-only through the Windows Installer COM automation object and queries
        /// its Property table for ProductVersion. Record fields are 1-based: field 1 is the
        /// property name and field 2, which is returned, is its value. Exceptions are not caught
        /// here and reach GetInstalledBonjourDetails.
        /// </summary>
        private static string GetMsiVersion(string installerPath)
        {
            Type installerType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            var installer = (WindowsInstaller.Installer)Activator.CreateInstance(installerType);
            WindowsInstaller.Database database = installer.OpenDatabase(installerPath, WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);
            WindowsInstaller.View view = database.OpenView("SELECT * FROM Property WHERE Property = 'ProductVersion'");

            view.Execute();

            WindowsInstaller.Record record = view.Fetch();

            return record[2];
        }

        [DllImport("wininet", CharSet = CharSet.Auto)]
        static private extern bool InternetGetConnectedState(ref ConnectionStatusEnum flags, int dw);

        /// <summary>
        /// Resolves the host first. Only when WinINet does not report offline and resolution
        /// produced an address does it send echoes: up to four 32-byte requests with a 1000 ms
        /// timeout, TTL 128 and don't-fragment set. The first success returns true; false comes
        /// back only if every attempt fails.
        /// </summary>
        private bool PingHost(string host)
        {
            var isPingSuccess = false;
            var hostIpAddress = GetIpFromHost(ref host);
            var pingOptions = new PingOptions(128, true);
            using var pingSender = new Ping();
            var data = new byte[32];
            if (HasConnection() && hostIpAddress != null)
            {
                for (var i = 0; i < 4; i++) //Pinging 4 times
                {
                    try
                    {
                        var reply = pingSender.Send(hostIpAddress, 1000, data, pingOptions);
                        if (reply != null)
                        {
                            switch (reply.Status)
                            {
                                case IPStatus.Success:
                                    isPingSuccess = true;
                                    GARNOTIXLog.WriteLogMsg(string.Format("Ping Success, Reply from {0}: bytes={1} time={2}ms TTL={3}", reply.Address, reply.Buffer.Length, reply.RoundtripTime, reply.Options.Ttl));
                                    break;

                                case IPStatus.TimedOut:
                                    isPingSuccess = false;
                                    GARNOTIXLog.WriteLogMsg("Ping Failed ,Connection has timed out...");
                                    break;

                                default:
                                    isPingSuccess = false;
                                    GARNOTIXLog.WriteLogMsg(string.Format("Ping failed: {0}", reply.Status));
                                    break;
                            }
                            // A failed reply moves on to the next attempt, and a success leaves
                            // the loop.
                            if (!isPingSuccess) continue;
                            pingSender.Dispose();
                            break;
                        }
                        // Reached only when Send returned null, which counts as a failed attempt.
                        isPingSuccess = false;
                        GARNOTIXLog.WriteLogMsg("Ping Failed ,Connection failed for an unknown reason...");
                    }
                    catch (PingException ex)
                    {
                        isPingSuccess = false;
                        GARNOTIXLog.WriteErrorLog(ex);
                    }
                    catch (SocketException ex)
                    {
                        isPingSuccess = false;
                        GARNOTIXLog.WriteErrorLog(ex);
                    }
                }
            }
            else
            {
                isPingSuccess = false;
                GARNOTIXLog.WriteLogMsg("Ping Failed,No Internet connection found...");
            }
            return isPingSuccess;
        }

        /// <summary>
        /// Takes the first address DNS returns, whatever its address family. Only SocketException
        /// is caught, giving null; any other exception from GetHostEntry reaches the caller.
        /// </summary>
        private static IPAddress GetIpFromHost(ref string host)
        {
            IPAddress hostIpAddress = null;
            try
            {
                hostIpAddress = Dns.GetHostEntry(host).AddressList[0];
            }
            catch (SocketException ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return hostIpAddress;
        }

        /// <summary>
        /// Treats the PC as connected unless the offline bit is set. The call's return value is not
        /// checked, so if it leaves the flags at zero the result is true.
        /// </summary>
        private static bool HasConnection()
        {
            ConnectionStatusEnum state = 0;
            InternetGetConnectedState(ref state, 0);
            return (state & ConnectionStatusEnum.InternetConnectionOffline) == 0;
        }

        /// <summary>
        /// Any exception from AppInstaller.InstallBonjour is logged and reported as false.
        /// </summary>
        bool INetworkChecker.InstallBonjour()
        {
            var installResult = false;
            try
            {
                installResult = AppInstaller.InstallBonjour();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return installResult;
        }

        #endregion Bonjour installation and Name resolution
    }
}

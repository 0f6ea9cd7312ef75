/*
 * Holds the application's shared configuration and status in static members: printer identity and
 * firmware, PC and device network settings, Wi-Fi, Wi-Fi Direct and Bluetooth parameters, and
 * error flags. Any class can read and write these without an instance. Because the statics live
 * for the whole process, a value written in one flow stays visible to later flows until something
 * overwrites it. GARNOTIXWiFiSecurityValidator, for example, writes WepSecurity, WEPString and
 * OtherPersonalSecurity here and reads CurrentSelectedWiFiList. An instance adds four helper
 * objects, built in its constructor, and a progress model that StartProcess hands to a
 * BackgroundWorker.
 */
using RenreTix.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace RenreTix
{
    public class GARNOTIXDataProvider
    {
        /// <summary>
        /// Created by StartProcess on its first call and reused on every later call, so one model
        /// object serves all runs of this provider.
        /// </summary>
        public ProgressProcessModel ProgressProcessModel;
        public ProgressStateModel ProgressStateModel;
        public static string SKUModel { get; set; }
        public static string ProtocolVersion { get; set; }
        public static Double FirmwareVersion { get; set; }
        public static int HardwareVersion { get; set; }
        public static string BootMode { get; set; }
        /// <summary>
        /// Starts as null rather than an empty list, so readers must check for null before
        /// enumerating it.
        /// </summary>
        public static ArrayList WiFiScanList = null;
        public static string CurrentPasskeyEntered = string.Empty;
        public static string ConfigFeatureSelected;
        public static ArrayList Parsedresponse;
        public static bool IsPrinterOnline { get; set; }
        public static bool IsDriverInstalled { get; set; }

        public GARNOTIXConfiguration GARNOTIXConfiguration;
        public GARNOTIXDriverInstaller GARNOTIXDriverInstaller;
        public NetworkChecker NetworkChecker;
        public AppInstaller AppInstaller;
        public static string PortName { get; set; }
        public static bool IsErrorOccured { get; set; }
        public static int Errorcode { get; set; }
        public static bool isBonjourNameResolutionFail { get; set; }
        public static bool IPAddressProvided { get; set; }
        public static bool IsPCDHCPEnabled { get; set; }
        public static bool IsEthernetIPOk { get; set; }
        public static bool IsPrimaryDNSServer { get; set; }
        public static bool IsSecondaryDNSServer { get; set; }
        public static bool IsBNCDHCPEnabled { get; set; }

        private static IPAddress _pcIpAddress;
        /// <summary>
        /// The getter returns the backing field unchanged, so an address that was never set comes
        /// back as null and callers must handle that.
        /// </summary>
        public static IPAddress PCIpAddress
        {
            get
            {
                return _pcIpAddress == null ? null : _pcIpAddress;
            }
            set
            {
                _pcIpAddress = value;
            }
        }
        private static IPAddress _bpsIpAddress;
        public static IPAddress BPSIpAddress
        {
            get { return _bpsIpAddress == null ? null : _bpsIpAddress; }
            set { _bpsIpAddress = value; }
        }
        public static IPAddress PCSubnetMask { get; set; }
        public static IPAddress GARNOTIXSubnetMask { get; set; }
        public static IPAddress GARNOTIXGateway { get; set; }
        public static string GARNOTIXHostName { get; set; }

        public static string PrinterPortName { get; set; }
        public static string InstalledBonjourVersion { get; set; }
        public static string CurrentBonjourVersion { get; set; }
        public static bool DispalyAddPrinterScreen { get; set; }

        public static IPAddress PCGateway { get; set; }
        public static IPAddress PCSecondaryDNSServer { get; set; }
        public static IPAddress PCPrimaryDNSServer { get; set; }
        public static string PCHostName { get; set; }
        public static bool IsNameBasedDriverInstallationRequired {get; set;}
        public static int WiFiListCount { get; set; }

        private static string _manualIpAddressOrHostname;
        /// <summary>
        /// Same pattern as the address properties: null until something assigns a value.
        /// </summary>
        public static string ManualIpAddressOrHostname {
            get { return _manualIpAddressOrHostname == null ? null : _manualIpAddressOrHostname; }
            set { _manualIpAddressOrHostname = value; }
        }

        private static IPAddress _bpsPrimaryDNSServer;
        public static IPAddress BPSPrimaryDNSServer
        {
            get { return _bpsPrimaryDNSServer == null ? null : _bpsPrimaryDNSServer; }
            set { _bpsPrimaryDNSServer = value; }
        }

        private static IPAddress _bpsSecondaryDNSServer;
        public static IPAddress BPSSecondaryDNSServer
        {
            get { return _bpsSecondaryDNSServer == null ? null : _bpsSecondaryDNSServer; }
            set { _bpsSecondaryDNSServer = value; }
        }

        /// <summary>
        /// Never initialised here, so it reads as 0 until assigned.
        /// </summary>
        public static int WiFiMode;

        /// <summary>
        /// Read by GARNOTIXWiFiSecurityValidator. When it is non-null and non-empty, WEP key
        /// strength is inferred from key length, and for WEPSpace64 or WEPSpace128 its
        /// Constants.WiFiList[3] entry is overwritten.
        /// </summary>
        public static Dictionary<string, string> CurrentSelectedWiFiList;
        public static string OtherNetworkType;
        public static string OtherPersonalSecurity;
        public static string OtherEnterpriseSecurity;
        public static string OtherPersonalSSID;
        public static string OtherEnterpriseSSID;
        public static string EntprOCertificateAuthority;
        public static string EnterpriseOPrivateKeyPassword;
        public static string EntprOClientPrivateKey;
        public static string EnterpriseAuthenticationType;
        public static string EnterpriseUserName;
        public static string EnterpriseOUserName;
        public static string EnterprisePassword;
        public static string EnterprisePrivateKeyPassword;
        public static string EntprCertificateAuthority;
        public static string EntprOClientCertification;
        public static string EntprClientCertification;
        public static string EntprClientPrivateKey;
        public static List<ArrayList> EnterPriseFileDetails;

        public static bool IsGARNOTIXWiFiEnabled;
        public static string WEPString;
        public static string WiFiMACAddress;
        public static string EthernetMACAddress;
        public static bool IsPCConfigInvoked { get; set; }
        public static bool IsGARNOTIXEthernetEnabled;
        //BPS Wifi Direct
        public static bool IsWiFiDirectEnabled;
        public static bool IsGARNOTIXWiFiDirectEnabled;
        public static int WiFiDirectMode;
        public static IPAddress BPSWiFiDirectIPAddress;
        public static string GARNOTIXWiFiDirectSSID;
        public static string GARNOTIXWiFiDirectPassKey;
        //PC Wifi Direct
        public static int PCWiFiDirectMode;
        public static IPAddress PCWiFiDirectIPAddress;
        public static string PCWiFiDirectSSID;
        public static string PCWiFiDirectPassKey;
        //Bluetooth
        public static bool IsBNCBTEnabled;
        public static string GARNOTIXBluetoothName { get; set; }
        public static string GARNOTIXBluetoothMode { get; set; }
        public static string GARNOTIXBlueToothPIN { get; set; }
        public static string PCBluetoothName { get; set; }
        public static string PCBluetoothMode { get; set; }
        public static string PCBlueToothPIN { get; set; }

        public static Dictionary<string, string> PrinterList;
        public static string SelectedBonjourName { get; set; }
        public static string SelectedFWFileName;
        public static string UserDefinedPrinterName { get; set; }
        public static bool FeatureEnabled;
        public static bool IsGARNOTIXBlueToothEncription;
        public static bool IsPCBlueToothEncription;
        public static bool IsFWUpgradeSuccess;
        public static bool WiFiEnabledCurrently;
        public static bool EthernetEnabledCurrently;
        public static bool WiFiDirectEnabledCurrently;
        public static bool BluetoothEnabledCurrently;
        public static bool IsGARNOTIXCableConnected { get; set; }

        /// <summary>
        /// Each construction makes fresh helpers for this instance. It also resets the shared
        /// IsPCDHCPEnabled flag to true, so creating another provider discards a false value that
        /// any other flow stored there.
        /// </summary>
        public GARNOTIXDataProvider()
        {
            GARNOTIXConfiguration = new GARNOTIXConfiguration();
            GARNOTIXDriverInstaller = new GARNOTIXDriverInstaller();
            NetworkChecker = new NetworkChecker();
            AppInstaller = new AppInstaller();
            GARNOTIXDataProvider.IsPCDHCPEnabled = true;
        }

        /// <summary>
        /// Set to null and then re-derived from passkey length on each WEP validation by
        /// GARNOTIXWiFiSecurityValidator.
        /// </summary>
        public static string WepSecurity;
        /// <summary>
        /// Null until assigned, like WiFiScanList.
        /// </summary>
        public static Dictionary<string, string> ConnectedSSIDList = null;

        public static bool RequiredPCConfigOldSeup = false;
        
        /// <summary>
        /// Starts the progress run without blocking. output and progressValue always come back as
        /// empty and 0, so results must come from the worker's events, not from these out values.
        /// </summary>
        public void StartProcess(BackgroundWorker worker, out string output, out int progressValue)
        {
            output = string.Empty;
            progressValue = 0;
            // Clears the shared error flag at the start of each run, so a failure recorded by an
            // earlier run does not carry into this one.
            IsErrorOccured = false;
            try
            {
                if (IsErrorOccured)
                {
                    return;
                }
                // Returns quietly while a run is in progress, because calling RunWorkerAsync on a
                // busy BackgroundWorker throws InvalidOperationException.
                if (worker.IsBusy)
                    return;
                // On the first call the model is built around this provider. Later calls reuse it
                // and reset its ProgressValue to 0, so a restarted run begins at zero progress.
                if (ProgressProcessModel == null)
                {
                    ProgressProcessModel = new ProgressProcessModel(this);
                }
                else
                {
                    ProgressProcessModel.ProgressValue = progressValue;
                }
                // The model reaches the worker's DoWork handler as its Argument.
                worker.RunWorkerAsync(ProgressProcessModel);
            }
            catch (Exception e)
            {
                // Any failure, including a null worker, is logged and swallowed. The caller gets
                // no exception and still sees empty output and 0 progress.
                GARNOTIXLog.WriteErrorLog(e);
            }
        }
    }
}

/*
 * Holds application-wide settings as plain auto-properties with no logic of their own. They cover
 * language and culture tables, printer install choices, network-security option lists,
 * per-EAP-method control maps, Windows and Bonjour details, Bluetooth modes and a Wi-Fi Direct
 * address. NetworkCheckHelper reaches an instance through
 * RenreTixInitialization.GlobalSettingsProvider and writes both Bonjour versions into it.
 */
namespace RenreTix
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    /// <summary>
    /// There is no constructor and no initializer, so every collection, string, Version and
    /// IPAddress property starts null and every bool starts false until a caller assigns it.
    /// </summary>
    public class GlobalSettingsProvider
    {
        public bool IsSimulatorModeOn { get; set; }
        public Dictionary<string, string> LanguagesCultureInfo { get; set; }
        public List<List<string>> PrintersData { get; set; }
        public string SelectedConfigType { get; set; }
        public string SelectedLanguage { get; set; }
        public string InstallPrinterName { get; set; }
        public string InstallDriverName { get; set; }
        public string InstallInfFileName { get; set; }
        public bool PrinterSupportsNetwork { get; set; }
        public bool PrinterSupportsBonjour { get; set; }
        public string InstallCulture { get; set; }

        public Dictionary<string, string> ResponseCodes { get; set; }

        public List<string> PersonalNetworkSecurityList { get; set; }
        public List<string> EnterpriseNetworkSecurityList { get; set; }
        public List<string> EnterpriseAuthenticationTypesList { get; set; }
        public Dictionary<string, string> EAPTLSList { get; set; }
        public Dictionary<string, string> EAPTTLSPAPList { get; set; }
        public Dictionary<string, string> EAPTTLSCHAPList { get; set; }
        public Dictionary<string, string> EAPTTLSMSCHAPV2List { get; set; }
        public Dictionary<string, string> EAPPEAPGTCList { get; set; }
        public Dictionary<string, string> EAPPEAPMSCHAPV2List { get; set; }
        public Dictionary<string, string> EAPPEAPTLSList { get; set; }
        public Dictionary<string, string> EAPFASTPACList { get; set; }
        public Dictionary<string, string> EAPFASTTLSList { get; set; }
        /// <summary>
        /// Keyed by authentication type. Each value is a string-to-string map of the same shape as
        /// the separate EAP lists above.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> AuthenticationTypeAndControls { get; set; }
        public string CurentWindowsOS { get; set; }
        public string CurentWindowsOSType { get; set; }
        public Version CurrentBonjourVersion { get; set; }
        /// <summary>
        /// GetInstalledBonjourDetails sets this from the Bonjour registry Version value. It stays
        /// null when that key or value is absent.
        /// </summary>
        public Version InstalledBonjourVersion { get; set; }
        /// <summary>
        /// GetInstalledBonjourDetails never writes this flag, so it can disagree with
        /// InstalledBonjourVersion unless some other caller keeps the two in step.
        /// </summary>
        public bool IsBonjourInstalled { get; set; }
        public List<string> BluetoothModes { get; set; }

        public IPAddress WiFiDirectIPAddress { get; set; }
    }
}

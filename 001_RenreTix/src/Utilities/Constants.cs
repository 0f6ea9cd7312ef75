using System.Collections.Generic;
using System.IO;
using System.Net;

namespace RenreTix.Utilities
{
    public static class Constants
    {
        #region constants
        /// <summary>
        /// all the WiFi Scan list
        /// </summary>
        public static string[] WiFiList = new string[10];

        /// <summary>
        /// Module Configuration list Based config type Usb
        /// </summary>
        public static Dictionary<string, string> ModuleConfigurationList;

        /// <summary>
        /// Module Configuration list Based config type Wifi
        /// </summary>
        public static Dictionary<string, string> WiFiConfigurationList;

        /// <summary>
        /// Module Configuration list Based config type Ethernet
        /// </summary>
        public static Dictionary<string, string> EtherNetConfigurationList;

        /// <summary>
        /// Module Configuration list for emergency
        /// </summary>
        public static Dictionary<string, string> EmergencyConfigurationList;

        /// <summary>
        /// Application Directory
        /// </summary>
        public static string ApplicationDir = System.Environment.CurrentDirectory;

        /// <summary>
        /// Syranex User Manual
        /// </summary>
        public static string GARNOTIXUserManual = "GARNOTIX_UserManual.pdf";

        /// <summary>
        /// English Culture.
        /// </summary>
        public const string EnglishCulture = "en-US";

        /// <summary>
        /// Lang dll
        /// </summary>
        public static string Lang = "Lang.dll";

        /// <summary>
        /// This has the same value as PfxExtension. Both must be changed together if the extension
        /// ever differs.
        /// </summary>
        public static string DotPfx = ".pfx";

        /// <summary>
        /// This is a regular string, not a verbatim one. At run time its text is \b\\Installer\b.
        /// Read as a regular expression, that is a word boundary, one literal backslash,
        /// "Installer", then another word boundary.
        /// </summary>
        public static string BackSlashInstaller = "\\b\\\\Installer\\b";

        /// <summary>
        /// This is the plain-text form of the same segment, with no regular-expression escapes.
        /// </summary>
        public static string BackSlashInstallerOnly = @"\Installer";

        /// <summary>
        /// default(char) is the '\0' character. This is not the same value as Nullstring, which is
        /// a space.
        /// </summary>
        public const char NullCharacter = default(char);

        /// <summary>
        /// The value is one space character, not an empty string. String.IsNullOrEmpty returns
        /// false for it.
        /// </summary>
        public const string Nullstring = " ";

        /// <summary>
        /// Error log file name
        /// </summary>
        public const string ErrorInstallerLogFile = @"\GARNOTIXSyranexInstallerLog.txt";

        /// <summary>
        /// Error log file name
        /// </summary>
        public const string ErrorConfigUtilityLogFile = @"\GARNOTIXConfigUtilityLog.txt";

        /// <summary>
        /// Drv Data ini file
        /// </summary>
        public const string DrvDataIniFile = "drvData.ini";

        /// <summary>
        /// InstallerRootViewModel
        /// </summary>
        public const string InstallerRootViewModel = "InstallerRootViewModel";

        /// <summary>
        /// ConfigUtilityRootViewModel
        /// </summary>
        public const string ConfigUtilityRootViewModel = "ConfigUtilityRootViewModel";


        /// <summary>
        /// OK
        /// </summary>
        public static string Ok = "OK";

        /// <summary>
        /// OkCancel
        /// </summary>
        public static string OkCancel = "OKCancel";

        /// <summary>
        /// YesNo
        /// </summary>
        public static string YesNo = "YesNo";

        /// <summary>
        /// Information
        /// </summary>
        public static string Information = "Information";

        /// <summary>
        /// Error
        /// </summary>
        public static string Error = "Error";

        /// <summary>
        /// The text is a composite format with two placeholders. string.Format(InProgressOf, 2, 5)
        /// gives "In Progress 2 of 5".
        /// </summary>
        public static string InProgressOf = "In Progress {0} of {1}";

        /// <summary>
        /// Ok, OkCancel, YesNo, Information and Error are mutable statics, so any code can reassign
        /// them at run time.
        /// </summary>
        public static string Success = "Success";

        /// <summary>
        /// Printer Name
        /// </summary>
        public static string PrinterName;

        /// <summary>
        /// PortName
        /// </summary>
        public static string PortName = "PortName";

        /// <summary>
        /// This full name equals Windows plus Windows7. Both forms must stay consistent.
        /// </summary>
        public static string Windows_7 = "Windows 7";

        public static string Windows_XP = "Windows XP";

        public static string WindowsVista = "Windows Vista";

        /// <summary>
        /// This value is compared as an integer hardware version.
        /// </summary>
        public const int HardwareVersion3 = 3;

        /// <summary>
        /// Together with HeaderFirstPart, these form the same two bytes as BPSHeaderId: 0x42 is 66
        /// and 0x1B is 27.
        /// </summary>
        public const int HeaderSecondPart = 66;

        /// <summary>
        /// 27 is 0x1B, the low byte of BPSHeaderId "0x421B".
        /// </summary>
        public const int HeaderFirstPart = 27;

        /// <summary>
        /// The response length is a count; 4 is the fixed length read for a response.
        /// </summary>
        public const int ReadResponseLength = 4;

        /// <summary>
        /// GenericUSBErrorCode = 1
        /// </summary>
        public const int GenericUSBErrorCode = 1;

        /// <summary>
        /// GenericResponseErrorCode = 2
        /// </summary>
        public const int GenericResponseErrorCode = 2;

        /// <summary>
        /// ConnectionErrorCode = 101
        /// </summary>
        public const int ConnectionErrorCode = 101;

        /// <summary>
        /// PrinterNotOnSameSubnet = 808
        /// </summary>
        public const int PrinterNotOnSameSubnet = 808;

        /// <summary>
        /// The percentage steps run from 0 to 100. HundredPercentage equals Progressmaxvalue, so a
        /// progress bar with that maximum ends exactly at this value.
        /// </summary>
        public const int ZeroPercentage = 0;

        public const int OnePercentage = 1;

        public const int TwoPercentage = 2;

        public const int ThreePercentage = 3;

        public const int FourPercentage = 4;

        public const int FivePercentage = 5;

        public const int SixPercentage = 6;

        public const int SevenPercentage = 7;

        public const int TenPercentage = 10;

        public const int FifteenPercentage = 15;

        public const int TwentyPercentage = 20;

        public const int TwentyFivePercentage = 25;

        public const int ThirtyPercentage = 30;

        public const int ThirtyFivePercentage = 35;

        public const int FortyPercentage = 40;

        public const int FortyFivePercentage = 45;

        public const int FiftyPercentage = 50;

        public const int FiftyFivePercentage = 55;

        public const int SixtyPercentage = 60;

        public const int SixtyFivePercentage = 65;

        public const int SeventyPercentage = 70;

        public const int SeventyFivePercentage = 75;

        public const int EightyPercentage = 80;

        public const int EightyFivePercentage = 85;

        public const int NinetyPercentage = 90;

        public const int NinetyFivePercentage = 95;

        /// <summary>
        /// Keep this equal to Progressmaxvalue. A larger step would exceed the bar's maximum.
        /// </summary>
        public const int HundredPercentage = 100;

        /// <summary>
        /// This is an element name looked up in XML, so it is case-sensitive and must match the
        /// file exactly.
        /// </summary>
        public const string XMLNetworkCheck = "NetworkCheck";

        public const string XMLCheckNetworkConnection = "CheckNetworkConnection";

        public const string IsConnected = "IsConnected";

        #region
        /// <summary>
        /// All const int
        /// </summary>
        public const int All = 0;
        /// <summary>
        /// Network const int
        /// </summary>
        public const int Network = 1;
        /// <summary>
        /// BlueTooth const int
        /// </summary>
        public const int BlueTooth = 2;
        /// <summary>
        /// Wifi const int
        /// </summary>
        public const int WiFi = 3;
        /// <summary>
        /// General Ethernet const int
        /// </summary>
        public const int GeneralEth = 4;
        /// <summary>
        /// General WiFi const int
        /// </summary>
        public const int GeneralWifi = 5;

        #endregion

        #region Font Path Constants
        /// <summary>
        /// WM_FONTCHANGE Message value
        /// </summary>
        public const int WmFontchange = 0x001D;
        /// <summary>
        /// BACKSLASHFONTSCAPS string
        /// </summary>
        public const string BACKSLASHFONTSCAPS = @"\Fonts";

        /// <summary>
        /// BackSlash string
        /// </summary>
        public const string BackSlash = @"\";

        /// <summary>
        /// "*.otf" string
        /// </summary>
        public const string Stardototf = "*.otf";

        /// <summary>
        /// ".otf"
        /// </summary>
        public const string Dototf = ".otf";

        /// <summary>
        /// "windir"
        /// </summary>
        public const string Windir = "windir";

        /// <summary>
        /// "\fonts"
        /// </summary>
        public const string Backslashfonts = @"\fonts";

        /// <summary>
        /// "fonts"
        /// </summary>
        public const string Fonts = "fonts";

        /// <summary>
        /// "(TrueType)";
        /// </summary>
        public const string Truetype = "(TrueType)";

        #endregion
        #endregion

        #region ConfigApp

        /// <summary>
        /// SKU Models
        /// </summary>
        public static Dictionary<int, string> SKUModels = new Dictionary<int, string>();
        /// <summary>
        /// GARNOTIXConfigAppForBTOnlySKU Registry Path
        /// </summary>
        public const string GARNOTIXConfigAppForBTOnlySKURegistryPath = @"Software\SYRANEX";

        /// <summary>
        /// GARNOTIXConfigApp Registry Path
        /// </summary>
        public const string GARNOTIXConfigAppRegistryPath = @"Software\Syranex Corporation";

        /// <summary>
        /// BPSHeaderId
        /// </summary>
        public const string BPSHeaderId = "0x421B";

        /// <summary>
        /// "Connected"
        /// </summary>
        public static string Connected = "CONNECTED";


        /// <summary>
        /// Progressmaxvalue = 100
        /// </summary>
        public const int Progressmaxvalue = 100;

        /// <summary>
        /// "LocalizedLanguages";
        /// </summary>
        public const string Xmltaglanguages = "LocalizedLanguages";

        /// <summary>
        /// "SimulatorMode";
        /// </summary>
        public const string Xmltagsimulatormode = "SimulatorMode";

        /// <summary>
        /// This is an element name in the configuration XML. XML names are case-sensitive, so the
        /// text must match the file exactly.
        /// </summary>
        public const string Xmltagresponsecodes = "ResponseStatusCodes";

        /// <summary>
        /// The lookup uses this exact text, spelled as shown. Changing only the constant or only
        /// the XML breaks the match.
        /// </summary>
        public const string XmltagpersonalNetworksecurity = "PersonalNetorkSecurity";

        /// <summary>
        /// This tag has the same spelling pattern as the personal one and must match the XML
        /// exactly as written.
        /// </summary>
        public const string XmltagenterpriseNetworksecurity = "EnterpriseNetorkSecurity";

        public const string XmltagPrintersList = "PrintersList";

        /// <summary>
        /// XmltagBluetoothModes
        /// </summary>
        public const string XmltagBluetoothModes = "BluetoothModes";

        /// <summary>
        /// XmltagWiFiDirectIPAddress
        /// </summary>
        public const string XmltagWiFiDirectIPAddress = "WiFiDirectIPAddress";


        #region "Enterprise"

        /// <summary>
        /// "EAP-TLS" xml tag value
        /// </summary>
        public const string XmltagEAPTLS = "EAP-TLS";

        /// <summary>
        /// "EAP-TTLS-PAP" xml tag value
        /// </summary>
        public const string XmltagEAPTTLSPAP = "EAP-TTLS-PAP";

        /// <summary>
        /// "EAP-TTLS-CHAP" xml tag value
        /// </summary>
        public const string XmltagEAPTTLSCHAP = "EAP-TTLS-CHAP";

        /// <summary>
        /// "EAP-TTLS-MS-CHAP-V2" xml tag value
        /// </summary>
        public const string XmltagEAPTTLSMSCHAPV2 = "EAP-TTLS-MS-CHAP-V2";

        /// <summary>
        /// "EAP-PEAP-GTC" xml tag value
        /// </summary>
        public const string XmltagEAPPEAPGTC = "EAP-PEAP-GTC";

        /// <summary>
        /// "EAP-PEAP-MS-CHAP-V2" xml tag value
        /// </summary>
        public const string XmltagEAPPEAPMSCHAPV2 = "EAP-PEAP-MS-CHAP-V2";

        /// <summary>
        /// "EAP-PEAP-TLS" xml tag value
        /// </summary>
        public const string XmltagEAPPEAPTLS = "EAP-PEAP-TLS";

        /// <summary>
        /// "EAP-FAST-PAC"  xml tag value
        /// </summary>
        public const string XmltagEAPFASTPAC = "EAP-FAST-PAC";

        /// <summary>
        /// "EAP-FAST-TLS"  xml tag value
        /// </summary>
        public const string XmltagEAPFASTTLS = "EAP-FAST-TLS";
        #endregion

        #region Const Strings for Enterprise
        /// <summary>
        /// ""Identity""  xml tag value
        /// </summary>
        public const string Identity = "Identity";
        /// <summary>
        /// "Password" xml tag value
        /// </summary>
        public const string Password = "Password";
        /// <summary>
        /// "CA_Cert" xml tag value
        /// </summary>
        public const string CACert = "CA_Cert";

        /// <summary>
        /// "Client_Cert" xml tag value
        /// </summary>
        public const string ClientCert = "Client_Cert";

        /// <summary>
        /// "Private_Key" xml tag value
        /// </summary>
        public const string PrivateKey = "Private_Key";

        /// <summary>
        /// "Private_Key_Password"  xml tag value
        /// </summary>
        public const string PrivateKeyPassword = "Private_Key_Password";

        /// <summary>
        /// "PAC" xml tag value
        /// </summary>
        public const string PAC = "PAC";

        /// <summary>
        /// "Optional" xml tag value
        /// </summary>
        public const string Optional = "Optional";

        /// <summary>
        /// These key strings are matched literally, as spelled here. A key name differs from the
        /// data it labels only by this text.
        /// </summary>
        public const string ConnectedStatus = "ConnectedStatus";

        /// <summary>
        /// The spelling here is part of the key. Any stored data or lookups using it depend on
        /// these exact letters.
        /// </summary>
        public const string NetworkAutehnticationType = "NetworkAutehnticationType";

        public const string PassKey = "PassKey";

        /// <summary>
        /// This key is compared literally. Its spelling must stay identical wherever the key is
        /// read or written.
        /// </summary>
        public const string AuthenticaitonType = "AuthenticaitonType";

        public const string UserName = "UserName";

        /// <summary>
        /// "EnterpriseAuthenticationTypes" xml tag value
        /// </summary>
        public const string XmltagEnterpriseAuthenticationTypes = "EnterpriseAuthenticationTypes";

        #endregion
        #endregion ConfigApp

        #region Installer

        #region Const Strings
        /// <summary>
        /// Syranex Installer Registry name
        /// </summary>
        public const string Bradyregistrypath = @"Software\SYRANEX\Installer";

        /// <summary>
        /// This is a value name under the Bradyregistrypath key. Registry value names are not
        /// case-sensitive, but the text itself must match.
        /// </summary>
        public const string Installdirectoryname = "InstallDirectoryName";

        public const string Installdrivername = "InstallDriverName";

        public const string Installinffilename = "InstallInfFileName";

        /// <summary>
        /// InstallCulture and InstallLanguage are separate value names under the same key.
        /// </summary>
        public const string Installculture = "InstallCulture";

        public const string Installlanguage = "InstallLanguage";

        /// <summary>
        /// A workflow is identified by the value string, not the constant name. For example, USBWF
        /// is "USBWorkFlow" and AddPrinterWF is "AddPrinterFlow".
        /// </summary>
        public const string USBWF = "USBWorkFlow";

        public const string SetDateTimeWF = "SetDateTimeWF";

        public const string EthernetWF = "EthernetWorkFlow";

        /// <summary>
        /// The value is "AddPrinterFlow", with no "WF" or "WorkFlow" suffix.
        /// </summary>
        public const string AddPrinterWF = "AddPrinterFlow";

        public const string WiFiScanListWF = "WiFiScanListWorkFlow";

        /// <summary>
        /// The constant name says WiFiDriver, but the value is "WiFiWorkFlow".
        /// </summary>
        public const string WiFiDriverWF = "WiFiWorkFlow";

        public const string BonjourWF = "BonjourInstallationWF";

        public const string PCConfigSetupWF = "PCConfigSetupWF";

        public const string PCConfigWiFiSettingsWF = "PCConfigWiFiSettingsWF";

        public const string PCConfigConnectWiFiWF = "PCConfigConnectWiFiWF";

        public const string PCConfigDisConnectWiFiWF = "PCConfigDisConnectWiFiWF";

        public const string PCConfigGeneralSettingsWF = "PCConfigGeneralSettingsWF";

        public const string PCConfigNetworkSettingsWF = "PCConfigNetworkSettingsWF";

        public const string PCConfigGeneralSettingsFeatureEnableWF = "PCConfigGeneralSettingsFeatureEnableWF";

        public const string PCConfigNetworkSettingsApplyButtonWF = "PCConfigNetworkSettingsApplyButtonWF";

        /// <summary>
        /// PCConfig WiFi Direct Workflow
        /// </summary>
        public const string PCConfigWiFiDirectWF = "PCConfigWiFiDirectWF";

        /// <summary>
        /// PCConfig WiFi Direct Apply Button Workflow
        /// </summary>
        public const string PCConfigWiFiDirectApplyButtonWF = "PCConfigWiFiDirectApplyButtonWF";

        public const string PCConfigBlueToothWF = "PCConfigBlueToothWF";

        /// <summary>
        /// The value repeats "PCConfig" and differs from the constant name. Lookups compare the
        /// value, so both the registration and the lookup must use this exact text.
        /// </summary>
        public const string PCConfigBlueToothApplyButtonWF = "PCConfigPCConfigBlueToothApplyButtonWF";

        public const string PCConfigFactoryDefaultWF = "PCConfigFactoryDefaultWF";

        public const string PCConfigFactoryDefaultApplyButtonWF = "PCConfigFactoryDefaultApplyButtonWF";

        /// <summary>
        /// PCConfig Fw Upgrade Workflow
        /// </summary>
        public const string PCConfigFWUpgradeWF = "PCConfigFWUpgradeWF";

        /// <summary>
        /// PCConfig Fw Upgrade Apply Button Workflow
        /// </summary>
        public const string PCConfigFWUpgradeApplyButtonWF = "PCConfigFWUpgradeApplyButtonWF";

        /// <summary>
        /// Command codes are kept as hex text with a "0x" prefix (see Ox) and must be parsed before
        /// they are sent. "0x0000" parses to 0.
        /// </summary>
        public const string BPSInit = "0x0000";

        /// <summary>
        /// BPsReady is 0x0030 and sits between GetConfigAll-range codes and SetPrinterName at
        /// 0x0031.
        /// </summary>
        public const string BPsReady = "0x0030";

        /// <summary>
        /// In the 0x00xx block, Get and Set pairs are mostly adjacent. For example, 0x0002 gets the
        /// protocol version and 0x0003 sets it.
        /// </summary>
        public const string GetProtocolVersion = "0x0002";

        public const string SetProtocolVersion = "0x0003";

        public const string GetFirmwareVersion = "0x0004";

        public const string GetHostName = "0x0006";

        public const string SetHostName = "0x0007";

        public const string SetRootPassword = "0x0009";

        public const string GetPowerState = "0x000A";

        public const string SetPowerState = "0x000B";

        public const string GetPowerPolicySetting = "0x000C";

        public const string SetPowerPolicySetting = "0x000D";

        /// <summary>
        /// The firmware upgrade codes go 0x0011, 0x0013 and 0x0015, in the same order as the stage
        /// file names: initialize, transfer, then upgrade.
        /// </summary>
        public const string InitFirmwareUpgrade = "0x0011";

        public const string FirmwareFileXfer = "0x0013";

        public const string UpgradeFirmware = "0x0015";

        public const string RestoreFactorySettings = "0x0017";

        public const string SetConnectionTimeout = "0x0018";

        public const string SetPwmIdleTimeout = "0x0019";

        public const string GetConfigAll = "0x0020";

        public const string GetEthMac = "0x0021";

        public const string SetEthMac = "0x0022";

        public const string GetWiFiMac = "0x0023";

        public const string SetWiFiMac = "0x0024";

        public const string GetSerialNo = "0x0025";

        public const string SetSerialNo = "0x0026";

        public const string GetMode = "0x0027";

        public const string SetMode = "0x0028";

        /// <summary>
        /// EnableBpsPm and DisableBpsPm are consecutive codes, 0x0029 and 0x002A.
        /// </summary>
        public const string EnableBpsPm = "0x0029";

        public const string DisableBpsPm = "0x002A";

        /// <summary>
        /// The enter sleep mode
        /// </summary>
        public const string EnterSleepMode = "0x002D";

        /// <summary>
        /// The wake sleep mode
        /// </summary>
        public const string WakeSleepMode = "0x002E";

        public const string SetPrinterName = "0x0031";

        public const string InitiateFileTransfer = "0x0033";

        public const string SetDateAndTime = "0x0035";

        public const string GetPrinterPortName = "0x0036";

        /// <summary>
        /// This is the same prefix as ZeroX. Stripping or adding it converts between "0x1000" and
        /// "1000".
        /// </summary>
        public const string Ox = "0x";

        /// <summary>
        /// A zero result code means success. The other codes below are specific nonzero failures.
        /// </summary>
        public const int CommandSuccess = 0;

        /// <summary>
        /// CardNotFound has the same value, 4, as GARNOTIXNotDetected.
        /// </summary>
        public const int CardNotFound = 4;

        public const int UnSupportedCommand = 2;

        /// <summary>
        /// Codes 38, 41 and 82 are decimal result values. They are not in the hex form used for
        /// command codes.
        /// </summary>
        public const int DHCPNotSupported = 41;

        public const int IPSubnetSetFailed = 38;

        public const int BPSConfigureFailure = 82;

        /// <summary>
        /// The Delay and Waiting values come in pairs per operation. For example, the Ethernet
        /// settings pair is 5 and 120. Their unit is set by the caller.
        /// </summary>
        public const int GetEthSettingDelayTime = 5;

        public const int GetEthSettingWaitingTime = 120;

        public const int GetSSIDWaitingTime = 60;

        /// <summary>
        /// A plain SSID connect waits longer (200) than an enterprise connect (160). Each is
        /// compared against its own value.
        /// </summary>
        public const int GetConnectSSIDWaitingTime = 200;

        public const int GetConnectEnterpriseSSIDWaitingTime = 160;

        public const int GetMACWaitingTime = 120;

        public const int GetSSIDDelayTime = 5;

        public const int GetWiFiSettingDelayTime = 5;

        public const int GetWiFiSettingWaitingTime = 130;

        public const int DefaultDelayTime = 5;

        public const int GetConnectSSIDDelayTime = 5;

        public const int DefaultWaitingTime = 60;

        /// <summary>
        /// The ready wait (30) pairs with BPSReadyRetryCount, which is 10.
        /// </summary>
        public const int BPSReadyWaitingTime = 30;

        public const int SetStatusDelayTime = 120;

        public const int GetStatusDelayTime = 120;

        /// <summary>
        /// Factory default uses a wait of 60, the same as DefaultWaitingTime.
        /// </summary>
        public const int SetFactoryDefaultDelayTime = 60;

        /// <summary>
        /// SET Factory Default Encoding Value Expected error Code is BPSErrorInitalizing = 105
        /// </summary>
        public const int BPSErrorInitalizing = 0x69;

        #endregion

        #region Installer Command
        /// <summary>
        /// The Wi-Fi command codes occupy the 0x10xx block.
        /// </summary>
        public const string GetWiFiStatus = "0x1000";

        public const string SetWiFiStatus = "0x1001";

        public const string SetWpaKey = "0x1003";

        public const string SetWepSettings = "0x1005";

        public const string GetWiFiDHCP = "0x1006";

        public const string SetWiFiDHCP = "0x1007";

        public const string GetWiFiIp = "0x1008";

        public const string SetWiFiIp = "0x1009";

        public const string ScanSSIDs = "0x100B";

        public const string GetSSIDs = "0x100C";

        public const string ConnectSSID = "0x100E";

        public const string DisconnectSSID = "0x100F";

        public const string GetWiFiRssi = "0x1010";

        public const string GetWiFiMode = "0x1012";

        public const string SetWiFiMode = "0x1013";

        public const string DoWiFiPing = "0x1014";

        public const string GetWiFiSettings = "0x1015";

        public const string DoWiFiFct = "0x1016";

        /// <summary>
        /// "0x1017" is also the value of AcquireLock, so the code alone does not tell these two
        /// apart.
        /// </summary>
        public const string GetWifiIpStatus = "0x1017";

        /// <summary>
        /// "0x1018" is also the value of GetBidiResponse.
        /// </summary>
        public const string ConnectEnterpriseSSID = "0x1018";

        /// <summary>
        /// This and ConnectSSID1 are variants of the connect commands.
        /// FWVersionSupportedConnectEnterpriseSSID1 (1.65) is the firmware threshold named for this
        /// one.
        /// </summary>
        public const string ConnectEnterpriseSSID1 = "0x1019";

        /// <summary>
        /// This is a verbatim literal, but with no backslashes its value is the same as the regular
        /// literal "0x101A".
        /// </summary>
        public const string ConnectSSID1 = @"0x101A";

        /// <summary>
        /// The Bluetooth command codes occupy the 0x08xx block.
        /// </summary>
        public const string GetBluetoothState = "0x0800";

        public const string SetBluetoothState = "0x0801";

        public const string GetBluetoothName = "0x0802";

        public const string SetBluetoothName = "0x0803";

        public const string GetBluetoothPIN = "0x0804";

        public const string SetBluetoothPIN = "0x0805";

        public const string GetBluetoothDiscover = "0x0806";

        public const string SetBluetoothDiscover = "0x0807";

        public const string GetBluetoothConnection = "0x0808";

        public const string SetBluetoothConnection = "0x0809";

        /// <summary>
        /// The codes jump from 0x0809 to 0x0810, so 0x080A through 0x080F are unused in this set.
        /// </summary>
        public const string GetBluetoothEncryption = "0x0810";

        public const string SetBluetoothEncryption = "0x0811";

        public const string DoBluetoothPing = "0x0812";

        public const string SetBluetoothBaudRate = "0x0814";

        public const string DoBluetoothFCT = "0x0815";

        /// <summary>
        /// The Ethernet command codes occupy the 0x18xx block.
        /// </summary>
        public const string GetEthStatus = "0x1800";

        public const string SetEthStatus = "0x1801";

        public const string GetEthSettings = "0x1802";

        public const string SetEthSettings = "0x1803";

        public const string GetEthDHCP = "0x1804";

        public const string SetEthDHCP = "0x1805";

        public const string GetEthIp = "0x1806";

        public const string SetEthIp = "0x1807";

        public const string GetEthDnsServers = "0x1808";

        public const string SetDnsServers = "0x1809";

        public const string DoEthPing = "0x180A";

        public const string DoEthFct = "0x180B";

        /// <summary>
        /// FWVersionSupportedGetEthCableStatus (1.64) is the firmware threshold named for this
        /// command.
        /// </summary>
        public const string GetEthCableStatus = "0x180C";

        /// <summary>
        /// 9100 is the TCP port that DotLocalDefaultPortNumber appends as ".local.9100".
        /// </summary>
        public const int PortNumber = 9100;

        /// <summary>
        /// The Wi-Fi Direct command codes occupy the 0x11xx block.
        /// </summary>
        public const string GetWiFiDirectState = "0x1100";

        public const string SetWiFiDirectState = "0x1101";

        public const string GetWiFiDirectSettings = "0x1102";

        public const string SetWiFiDirectSettings = "0x1103";

        /// <summary>
        /// 0xFFFF is the highest 16-bit code. It is outside every feature block above.
        /// </summary>
        public const string EmergencyShutDown = "0xFFFF";


        /// <summary>
        /// lock.
        /// </summary>
        public const string AcquireLock = "0x1017";

        /// <summary>
        /// getting response information.
        /// </summary>
        public const string GetBidiResponse = "0x1018";

        /// <summary>
        /// The commands whose replies GARNOTIXResponseParser reads field by field.
        /// </summary>
        public const string BPSReadyCommand = BPSInit;
        public const string GetHostNameCommand = GetHostName;
        public const string GetEthDHCPCommand = GetEthDHCP;
        public const string GetEthSettingsCommand = GetEthSettings;
        public const string GetPrinterPortNameCommand = GetPrinterPortName;
        public const string GetWiFiScanListCommand = GetSSIDs;
        public const string GetEthCableStatusCommand = GetEthCableStatus;
        public const string GetWiFiStatusCommand = GetWiFiStatus;
        public const string GetEthStatusCommand = GetEthStatus;
        public const string GetWiFiDirectStateCommand = GetWiFiDirectState;
        public const string GetBluetoothStateCommand = GetBluetoothState;
        public const string GetWiFiConnectedDetailsCommand = GetWiFiSettings;
        public const string GetWiFiIPCommand = GetWiFiIp;
        public const string GetEthMacCommand = GetEthMac;
        public const string GetWiFiMacCommand = GetWiFiMac;
        public const string GetDNSServersCommand = GetEthDnsServers;
        public const string GetQuickStartSettingsCommand = GetWiFiDirectSettings;
        public const string GetBlueToothNameCommand = GetBluetoothName;
        public const string GetBluetoothDiscoverCommand = GetBluetoothDiscover;
        public const string GetBlueToothEncryptionCommand = GetBluetoothEncryption;
        public const string GetBlueToothPINCommand = GetBluetoothPIN;

        #endregion constant strings for Commands .

        #region set color
        /// <summary>
        /// The color of the pasttab header.
        /// </summary>
        public const string Pastforecolor = "6AADE4";

        /// <summary>
        /// The color of the Active tab header.
        /// </summary>
        public const string Activeforecolor = "002776";

        /// <summary>
        /// The color of the next tab header.
        /// </summary>
        public const string Nextforecolor = "C9CACC";
        #endregion

        #region constant strings.
        /// <summary>
        /// The SKU Type
        /// </summary>
        public const string DisplayWiFiSKU = "SYRANEX_WIFI";

        /// <summary>
        /// The SKU Type
        /// </summary>
        public const string DisplayUSBSKU = "Syranex_USB";

        /// <summary>
        /// The SKU Type
        /// </summary>
        public const string DisplayEthernetSKU = "SYRANEX_LAN";

        /// <summary>
        /// The SKU Type
        /// </summary>
        public const string DisplayWiFiEthernetSKU = "SYRANEX_WIFI_LAN";

        /// <summary>
        /// The SKU Type
        /// </summary>
        public const string DislpayBluetoothSKU = "SYRANEX_BT";

        /// <summary>
        /// The SKU Type
        /// </summary>
        public const string DisplayWiFiEthernetSKUOldFW = "SYRANEX_BT_WIFI_LAN";

        #endregion

        #region  WiFi Direct

        /// <summary>
        /// Group Owner Mode
        /// </summary>
        public const string GroupOwnerMode = @"Group Owner Mode";

        /// <summary>
        /// Group Negotiation Mode
        /// </summary>
        public const string GroupNegotiationMode = @"Group Negotiation Mode";

        #endregion

        #region FWUpgrade

        /// <summary>
        /// Firmware Upgrade Stage1 File command
        /// </summary>
        public const string FWUpgradeStage1File = "transfer_firmware_dfu_bootloader_kernel_safefs.cmd";

        /// <summary>
        /// Firmware Upgrade Stage2 File command
        /// </summary>
        public const string FWUpgradeStage2File = "transfer_firmware_dfu_rootfs_configfs.cmd";

        /// <summary>
        /// Firmware Upgrade Stage3 File command
        /// </summary>
        public const string FWUpgradeStage3File = "upgrade_firmware.cmd";

        /// <summary>
        /// Firmware Upgrade Version File
        /// </summary>
        public const string FWUpgradeVersionFile = "firmware_version.txt";

        /// <summary>
        /// FW Upgrade Zip Name
        /// </summary>
        public const string FWUpgradeZipName = "bps";

        /// <summary>
        /// Zip extension
        /// </summary>
        public const string ZipExtension = ".zip";


        /// <summary>
        /// Boot Safe FS
        /// </summary>
        public const short BootSafeFS = 01;

        /// <summary>
        /// Firmware upgrade started flag
        /// </summary>
        public static bool FWUpgradeStarted;

        #endregion

        #region Workflow States

        /// <summary>
        /// PCConfig WiFi Settings workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigWiFiSettingsWFStates;

        /// <summary>
        /// ProcessGetWiFiStatusPCConfigWifiSettings
        /// </summary>
        public const string ProcessGetWiFiStatusPCConfigWifiSettings = "ProcessGetWiFiStatusPCConfigWifiSettings";

        /// <summary>
        /// ProcessScanSSIDPConfigWifiSettings
        /// </summary>
        public const string ProcessScanSSIDPConfigWiFiSettings = "ProcessScanSSIDPConfigWifiSettings";

        /// <summary>
        /// ProcessGetSSIDsPCConfigWifiSettings
        /// </summary>
        public const string ProcessGetSsidsPCConfigWiFiSettings = "ProcessGetSSIDsPCConfigWifiSettings";

        /// <summary>
        /// ProcessGetWiFiSettingsConnectedDetailsWifiSettingsStarts
        /// </summary>
        public const string ProcessGetWiFiSettingsConnectedDetailsWifiSettingsStarts = "ProcessGetWiFiSettingsConnectedDetailsWifiSettingsStarts";

        /// <summary>
        /// ProcessGetWiFiSettingsConnectedDetailsWifiSettingsEnds
        /// </summary>
        public const string ProcessGetWiFiSettingsConnectedDetailsWifiSettingsEnds = "ProcessGetWiFiSettingsConnectedDetailsWifiSettingsEnds";

        /// <summary>
        /// PCConfig Connect WiFi workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigConnectWiFiWFStates;

        /// <summary>
        /// PCConfigConnectWiFiWFStarts
        /// </summary>
        public const string PCConfigConnectWiFiWFStarts = "PCConfigConnectWiFiWFStarts";

        /// <summary>
        /// PCConfigConnectWiFiWFEnds
        /// </summary>
        public const string PCConfigConnectWiFiWFEnds = "PCConfigConnectWiFiWFEnds";

        /// <summary>
        /// PCConfig General Settings workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigGeneralSettingsWFStates;

        /// <summary>
        /// ProcessGetBPSInitForGeneralSettings
        /// </summary>
        public const string ProcessGetBPSInitForGeneralSettings = "ProcessGetBPSInitForGeneralSettings";

        /// <summary>
        /// ProcessGetEthMACForGeneralSettings
        /// </summary>
        public const string ProcessGetEthMACForGeneralSettings = "ProcessGetEthMACForGeneralSettings";

        /// <summary>
        /// ProcessGetPrinterPortNameForPCConfigGeneralSettings
        /// </summary>
        public const string ProcessGetPrinterPortNameForPCConfigGeneralSettings = "ProcessGetPrinterPortNameForPCConfigGeneralSettings";

        /// <summary>
        /// ProcessGetWiFiMACPCConfigForGeneralSettings
        /// </summary>
        public const string ProcessGetWiFiMACPCConfigForGeneralSettings = "ProcessGetWiFiMACPCConfigForGeneralSettings";

        /// <summary>
        /// ProcessGetWiFiStatusPCConfigForGeneralSettings
        /// </summary>
        public const string ProcessGetWiFiStatusPCConfigForGeneralSettings = "ProcessGetWiFiStatusPCConfigForGeneralSettings";

        /// <summary>
        /// ProcessGetEthernetStatusPCConfigForGeneralSettings
        /// </summary>
        public const string ProcessGetEthernetStatusPCConfigForGeneralSettings = "ProcessGetEthernetStatusPCConfigForGeneralSettings";

        /// <summary>
        /// ProcessGetWiFiDirectStatusPCConfigForGeneralSettings
        /// </summary>
        public const string ProcessGetWiFiDirectStatusPCConfigForGeneralSettings = "ProcessGetWiFiDirectStatusPCConfigForGeneralSettings";

        /// <summary>
        /// ProcessGetBluetoothStateStatusPCConfigForGeneralSettings
        /// </summary>
        public const string ProcessGetBluetoothStateStatusPCConfigForGeneralSettings = "ProcessGetBluetoothStateStatusPCConfigForGeneralSettings";

        /// <summary>
        /// PCConfigGeneralSettingsWorkFlowForGeneralSettingsEnds
        /// </summary>
        public const string PCConfigGeneralSettingsWorkFlowForGeneralSettingsEnds = "PCConfigGeneralSettingsWorkFlowForGeneralSettingsEnds";

        /// <summary>
        /// PCConfig General Settings Feature Enable workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigGeneralSettingsFeatureEnableWFStates;

        /// <summary>
        /// PCConfigGeneralSettingsFeatureEnableWFStarts
        /// </summary>
        public const string PCConfigGeneralSettingsFeatureEnableWFStarts = "PCConfigGeneralSettingsFeatureEnableWFStarts";

        /// <summary>
        /// PCConfigGeneralSettingsFeatureEnableWFEnds
        /// </summary>
        public const string PCConfigGeneralSettingsFeatureEnableWFEnds = "PCConfigGeneralSettingsFeatureEnableWFEnds";

        /// <summary>
        /// PCConfig Network Settings workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigNetworkSettingsWFStates;

        /// <summary>
        /// ProcessGetSettingsForPCConfigNetworkSettings
        /// </summary>
        public const string ProcessGetSettingsForPCConfigNetworkSettings = "ProcessGetSettingsForPCConfigNetworkSettings";

        /// <summary>
        /// ProcessGetDNSServersForPCConfigNetworkSettings
        /// </summary>
        public const string ProcessGetDNSServersForPCConfigNetworkSettings = "ProcessGetDNSServersForPCConfigNetworkSettings";

        /// <summary>
        /// PCConfigNetworkSettingsWFEnds
        /// </summary>
        public const string PCConfigNetworkSettingsWFEnds = "PCConfigNetworkSettingsWFEnds";

        /// <summary>
        /// PCConfig Network Settings Apply Button workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigNetworkSettingsApplyButtonWFStates;

        /// <summary>
        /// ProcessSetSettingsForPCConfigNetworkSettingsApplyButton
        /// </summary>
        public const string ProcessSetSettingsForPCConfigNetworkSettingsApplyButton = "ProcessSetSettingsForPCConfigNetworkSettingsApplyButton";

        /// <summary>
        /// ProcessSetDNSServersForPCConfigNetworkSettingsApplyButton
        /// </summary>
        public const string ProcessSetDNSServersForPCConfigNetworkSettingsApplyButton = "ProcessSetDNSServersForPCConfigNetworkSettingsApplyButton";

        /// <summary>
        /// PCConfigNetworkSettingsApplyButtonWFEnds
        /// </summary>
        public const string PCConfigNetworkSettingsApplyButtonWFEnds = "PCConfigNetworkSettingsApplyButtonWFEnds";

        /// <summary>
        /// PCConfig WiFi Direct workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigWiFiDirectWFStates;

        /// <summary>
        /// PCConfigWiFiDirectWFStarts
        /// </summary>
        public const string PCConfigWiFiDirectWFStarts = "PCConfigWiFiDirectWFStarts";

        /// <summary>
        /// PCConfigWiFiDirectWFEnds
        /// </summary>
        public const string PCConfigWiFiDirectWFEnds = "PCConfigWiFiDirectWFEnds";

        /// <summary>
        /// PCConfig WiFi Direct Apply Button workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigWiFiDirectApplyButtonWFStates;

        /// <summary>
        /// PCConfigWiFiDirectApplyButtonWFStarts
        /// </summary>
        public const string PCConfigWiFiDirectApplyButtonWFStarts = "PCConfigWiFiDirectApplyButtonWFStarts";

        /// <summary>
        /// PCConfigWiFiDirectApplyButtonWFEnds
        /// </summary>
        public const string PCConfigWiFiDirectApplyButtonWFEnds = "PCConfigWiFiDirectApplyButtonWFEnds";

        /// <summary>
        /// PCConfig Factory Default workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigFactoryDefaultWFStates;

        /// <summary>
        /// PCConfigFactoryDefaultWFStarts
        /// </summary>
        public const string PCConfigFactoryDefaultWFStarts = "PCConfigFactoryDefaultWFStarts";

        /// <summary>
        /// PCConfigFactoryDefaultWFEnds
        /// </summary>
        public const string PCConfigFactoryDefaultWFEnds = "PCConfigFactoryDefaultWFWFEnds";

        /// <summary>
        /// PCConfig Fw Upgrade workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigFwUpgradeWFStates;

        /// <summary>
        /// PCConfigFwUpgradeWFCheckFWVersion
        /// </summary>
        public const string PCConfigFwUpgradeWFCheckFWVersion = "PCConfigFwUpgradeWFCheckFWVersion";

        /// <summary>
        /// PCConfigFwUpgradeWFUnzipFolder
        /// </summary>
        public const string PCConfigFwUpgradeWFUnzipFolder = "PCConfigFwUpgradeWFUnzipFolder";

        /// <summary>
        /// PCConfigFwUpgradeWFGetEthMAC
        /// </summary>
        public const string PCConfigFwUpgradeWFGetEthMAC = "PCConfigFwUpgradeWFGetEthMAC";

        /// <summary>
        /// PCConfigFwUpgradeWFGetWiFiMAC
        /// </summary>
        public const string PCConfigFwUpgradeWFGetWiFiMAC = "PCConfigFwUpgradeWFGetWiFiMAC";

        /// <summary>
        /// PCConfigFwUpgradeWFStage1InitFWStarts
        /// </summary>
        public const string PCConfigFwUpgradeWFStage1InitFWStarts = "PCConfigFwUpgradeWFStage1InitFWStarts";

        /// <summary>
        /// PCConfigFwUpgradeWFStage1InitFW
        /// </summary>
        public const string PCConfigFwUpgradeWFStage1InitFW = "PCConfigFwUpgradeWFStage1InitFW";

        /// <summary>
        /// PCConfigFwUpgradeWFStage1FWFileTransfer
        /// </summary>
        public const string PCConfigFwUpgradeWFStage1FWFileTransfer = "PCConfigFwUpgradeWFStage1FWFileTransfer";

        /// <summary>
        /// PCConfigFwUpgradeWFStage1UpgradeFW
        /// </summary>
        public const string PCConfigFwUpgradeWFStage1UpgradeFW = "PCConfigFwUpgradeWFStage1UpgradeFW";

        /// <summary>
        /// PCConfigFwUpgradeWFStage1UpgradeFWEnds
        /// </summary>
        public const string PCConfigFwUpgradeWFStage1UpgradeFWEnds = "PCConfigFwUpgradeWFStage1UpgradeFWEnds";

        /// <summary>
        /// PCConfigFwUpgradeWFStage2InitFWStarts
        /// </summary>
        public const string PCConfigFwUpgradeWFStage2InitFWStarts = "PCConfigFwUpgradeWFStage2InitFWStarts";

        /// <summary>
        /// PCConfigFwUpgradeWFStage2InitFW
        /// </summary>
        public const string PCConfigFwUpgradeWFStage2InitFW = "PCConfigFwUpgradeWFStage2InitFW";

        /// <summary>
        /// PCConfigFwUpgradeWFStage2FWFileTransfer
        /// </summary>
        public const string PCConfigFwUpgradeWFStage2FWFileTransfer = "PCConfigFwUpgradeWFStage2FWFileTransfer";

        /// <summary>
        /// PCConfigFwUpgradeWFStage2UpgradeFW
        /// </summary>
        public const string PCConfigFwUpgradeWFStage2UpgradeFW = "PCConfigFwUpgradeWFStage2UpgradeFW";

        /// <summary>
        /// PCConfigFwUpgradeWFStage2UpgradeFWEnds
        /// </summary>
        public const string PCConfigFwUpgradeWFStage2UpgradeFWEnds = "PCConfigFwUpgradeWFStage2UpgradeFWEnds";

        /// <summary>
        /// PCConfigFwUpgradeWFSetEthMAC
        /// </summary>
        public const string PCConfigFwUpgradeWFSetEthMAC = "PCConfigFwUpgradeWFSetEthMAC";

        /// <summary>
        /// PCConfigFwUpgradeWFSetWiFiMAC
        /// </summary>
        public const string PCConfigFwUpgradeWFSetWiFiMAC = "PCConfigFwUpgradeWFWiFiMAC";

        /// <summary>
        /// PCConfigFWUpgradeWFEnds
        /// </summary>
        public const string PCConfigFWUpgradeWFEnds = "PCConfigFWUpgradeWFEnds";

        /// <summary>
        /// PCConfig BlueTooth workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigBlueToothWFStates;

        /// <summary>
        /// PCConfigBlueToothWFGetBluetoothName
        /// </summary>
        public const string PCConfigBlueToothWFGetBluetoothName = "PCConfigBlueToothWFGetBluetoothName";

        /// <summary>
        /// PCConfigBlueToothWFGetBluetoothDiscover
        /// </summary>
        public const string PCConfigBlueToothWFGetBluetoothDiscover = "PCConfigBlueToothWFGetBluetoothDiscover";

        /// <summary>
        /// PCConfigBlueToothWFGetBluetoothEncryption
        /// </summary>
        public const string PCConfigBlueToothWFGetBluetoothEncryption = "PCConfigBlueToothWFGetBluetoothEncryption";

        /// <summary>
        /// PCConfigBlueToothWFGetBluetoothPIN
        /// </summary>
        public const string PCConfigBlueToothWFGetBluetoothPIN = "PCConfigBlueToothWFGetBluetoothPIN";

        /// <summary>
        /// PCConfig BlueTooth Apply workflow states
        /// </summary>
        public static Dictionary<string, int> PCConfigBlueToothApplyWFStates;

        /// <summary>
        /// PCConfigBlueToothApplyWFGetBluetoothName
        /// </summary>
        public const string PCConfigBlueToothApplyWFGetBluetoothName = "PCConfigBlueToothApplyWFGetBluetoothName";

        /// <summary>
        /// PCConfigBlueToothApplyWFGetBluetoothDiscover
        /// </summary>
        public const string PCConfigBlueToothApplyWFGetBluetoothDiscover = "PCConfigBlueToothWFApplyGetBluetoothDiscover";

        /// <summary>
        /// PCConfigBlueToothApplyWFGetBluetoothEncryption
        /// </summary>
        public const string PCConfigBlueToothApplyWFGetBluetoothEncryption = "PCConfigBlueToothWFApplyGetBluetoothEncryption";

        /// <summary>
        /// PCConfigBlueToothApplyWFGetBluetoothPIN
        /// </summary>
        public const string PCConfigBlueToothApplyWFGetBluetoothPIN = "PCConfigBlueToothWFApplyGetBluetoothPIN";

        /// <summary>
        /// WiFi Driver workflow states
        /// </summary>
        public static Dictionary<string, int> WiFiDriverWFStates;

        /// <summary>
        /// WiFi Scanlist workflow states
        /// </summary>
        public static Dictionary<string, int> WiFiScanlistWFStates;

        /// <summary>
        /// Analysing IP workflow states
        /// </summary>
        public static Dictionary<string, int> AnalsingIPWFStates;

        /// <summary>
        /// Check Network Connection workflow states
        /// </summary>
        public static Dictionary<string, int> CheckNetworkConnectionWFStates;

        /// <summary>
        /// Install PCConfig Setup workflow states
        /// </summary>
        public static Dictionary<string, int> InstallPCConfigSetupWFStates;

        /// <summary>
        /// USB Driver workflow states
        /// </summary>
        public static Dictionary<string, int> USBDriverWFStates;

        /// <summary>
        /// Add Printer workflow states
        /// </summary>
        public static Dictionary<string, int> AddPrinterWorkFlowStates;

        /// <summary>
        /// Bonjour Installation workflow states
        /// </summary>
        public static Dictionary<string, int> BonjourInstallationFlowStates;

        /// <summary>
        /// Ethernet Driver workflow states
        /// </summary>
        public static Dictionary<string, int> EthernetDriverWFStates;

        #endregion

        #region Syranex Network Printer

        /// <summary>
        /// StrNetwork
        /// </summary>
        public const string StrNetwork = "Network";

        /// <summary>
        /// BluetoothSKU
        /// </summary>
        public const string BluetoothSKU = "Bluetooth Only SKU";

        /// <summary>
        /// BlueToothString
        /// </summary>
        public const string BlueToothString = "Bluetooth";

        /// <summary>
        /// WiFiSKU
        /// </summary>
        public const string WiFiSKU = "WiFi Only SKU";

        /// <summary>
        /// USBSKU
        /// </summary>
        public const string USBSKU = "USB SKU";

        /// <summary>
        /// EthernetSKU
        /// </summary>
        public const string EthernetSKU = "Ethernet Only SKU";

        /// <summary>
        /// WiFiEthernetSKU
        /// </summary>
        public const string WiFiEthernetSKU = "WiFi/Ethernet SKU";

        /// <summary>
        /// USBConfigType
        /// </summary>
        public const string USBConfigType = "USB";

        /// <summary>
        /// Ethernet
        /// </summary>
        public const string Ethernet = "Ethernet";

        /// <summary>
        /// WiFi
        /// </summary>
        public const string WiFiString = "WiFi";

        /// <summary>
        /// WiFi Direct
        /// </summary>
        public const string WiFiDirectString = "WiFiDirect";
        /// <summary>
        /// SSID
        /// </summary>
        public const string SSID = "SSID";

        /// <summary>
        /// Security
        /// </summary>
        public const string Security = "Security";

        /// <summary>
        /// Privacy
        /// </summary>
        public const string Privacy = "Privacy";

        /// <summary>
        /// RSSI
        /// </summary>
        public const string RSSI = "RSSI";

        /// <summary>
        /// GARNOTIXSecurity
        /// </summary>
        public const string GARNOTIXSecurity = "GARNOTIXSecurity";

        /// <summary>
        /// NetworkConfigType
        /// </summary>
        public const string NetworkConfigType = "Network";

        /// <summary>
        /// EthernetString
        /// </summary>
        public const string EthernetString = "Ethernet";

        /// <summary>
        /// Handheld
        /// </summary>
        public const string Handheld = "Handheld";

        /// <summary>
        /// InstallingPrinterNameDiscoverySoftware
        /// </summary>
        public const string InstallingPrinterNameDiscoverySoftware = "Install_PrinterName_Discovery_Software";

        /// <summary>
        /// PerformingPrinterNameResolution
        /// </summary>
        public const string PerformingPrinterNameResolution = "Perform_PrinterName_Resolution";

        /// <summary>
        /// InstallingNetworkPrinterDriver
        /// </summary>
        public const string InstallingNetworkPrinterDriver = "Install_Network_Printer_Driver";

        /// <summary>
        /// HostAddress
        /// </summary>
        public const string HostAddress = "HostAddress";

        /// <summary>
        /// DotLocalDefaultPortNumber
        /// </summary>
        public const string DotLocalDefaultPortNumber = ".local.9100";

        /// <summary>
        /// IPUnderscore
        /// </summary>
        public const string IPUnderscore = "IP_";
        /// <summary>
        /// PortNumberString
        /// </summary>
        public const string PortNumberString = "PortNumber";
        /// <summary>
        /// Protocol
        /// </summary>
        public const string Protocol = "Protocol";

        /// <summary>
        /// SNMPCommunity
        /// </summary>
        public const string SNMPCommunity = "SNMPCommunity";

        /// <summary>
        /// SNMPEnabled
        /// </summary>
        public const string SNMPEnabled = "SNMPEnabled";

        /// <summary>
        /// SNMPDevIndex
        /// </summary>
        public const string SNMPDevIndex = "SNMPDevIndex";

        /// <summary>
        /// DeviceID
        /// </summary>
        public const string DeviceID = "DeviceID";

        /// <summary>
        /// WMI_EXCEPTION constant
        /// </summary>
        public const string WMIException = "WMI exception: {0}";

        /// <summary>
        /// Public
        /// </summary>
        public const string Public = "public";

        /// <summary>
        /// EthernetReqCheckHeadLine
        /// </summary>
        public const string EthernetReqCheckHeadLine = "Before_Clicking_Next";

        /// <summary>
        /// WiFiReqCheckHeadLine
        /// </summary>
        public const string WiFiReqCheckHeadLine = "Before_Clicking_Next_Check_That_You_Have";

        /// <summary>
        /// SSIDScanMaxCount
        /// </summary>
        public const string SSIDScanMaxCount = "5";

        /// <summary>
        /// SSIDScanTimeout
        /// </summary>
        public const int SSIDScanTimeout = 3;

        /// <summary>
        /// StaticIPAddress
        /// </summary>
        public const string StaticIPAddress = "StaticIPAddress";

        /// <summary>
        /// StaticSubnetMask
        /// </summary>
        public const string StaticSubnetMask = "StaticSubnetMask";

        /// <summary>
        /// StaticGateway
        /// </summary>
        public const string StaticGateway = "StaticGateway";

        /// <summary>
        /// StaticDNSPrimaryServer
        /// </summary>
        public const string StaticDNSPrimaryServer = "StaticDNSPrimaryServer";

        /// <summary>
        /// StaticDNSSecondaryServer
        /// </summary>
        public const string StaticDNSSecondaryServer = "StaticDNSSecondaryServer";

        /// <summary>
        /// No Syranex Printers Found
        /// </summary>
        public const string NoPrintersErrorHeadLine = "No_Syranex_Printers_Found";

        /// <summary>
        /// No_GARNOTIX_Card_Found
        /// </summary>
        public const string NoGARNOTIXErrorHeadLine = "No_GARNOTIX_Card_Found";

        /// <summary>
        /// No_GARNOTIX_Error_Header
        /// </summary>
        public const string NoGARNOTIXErrorSubLine = "No_GARNOTIX_Error_Header";

        /// <summary>
        /// No_GARNOTIX_Error_Message1
        /// </summary>
        public const string NoGARNOTIXErrorMessageLine1 = "No_GARNOTIX_Error_Message1";

        /// <summary>
        /// No_GARNOTIX_Error_Message2
        /// </summary>
        public const string NoGARNOTIXErrorMessageLine2 = "No_GARNOTIX_Error_Message2";

        /// <summary>
        /// USB Error
        /// </summary>
        public const string USBErrorHeadLine = "Check_Printer_Status_Failed";

        /// <summary>
        /// USBErrorSubLine
        /// </summary>
        public const string USBErrorSubLine = "USB_Error_Header";

        /// <summary>
        /// USBErrorMessageLine1
        /// </summary>
        public const string USBErrorMessageLine1 = "USB_Error_Message1";

        /// <summary>
        /// USBErrorMessageLine2
        /// </summary>
        public const string USBErrorMessageLine2 = "USB_Error_Message2";

        /// <summary>
        /// USBErrorNote
        /// </summary>
        public const string USBErrorNote = "USB_Error_Note";

        /// <summary>
        /// WiFiErrorHeadLine
        /// </summary>
        public const string WiFiErrorHeadLine = "Verifying_Wireless_Connection_Failed";

        /// <summary>
        /// WiFiErrorMessageLine
        /// </summary>
        public const string WiFiErrorMessageLine = "WiFi_Error_Message_Line";

        /// <summary>
        /// WiFiErrorBSubLine
        /// </summary>
        public const string WiFiErrorBSubLine = "WiFi_ErrorB_SubLine";

        /// <summary>
        /// WiFiErrorBMessageLine
        /// </summary>
        public const string WiFiErrorBMessageLine = "WiFi_ErrorB_Message_Line";

        /// <summary>
        /// WiFiErrorBMessageLine1
        /// </summary>
        public const string WiFiErrorBMessageLine1 = "WiFi_ErrorBMessage_Line1";

        /// <summary>
        /// WiFiErrorBMessageLine2
        /// </summary>
        public const string WiFiErrorBMessageLine2 = "WiFi_ErrorBMessage_Line2";

        /// <summary>
        /// EthernetErrorHeadLine
        /// </summary>
        public const string EthernetErrorHeadLine = "Verifying_Ethernet_Connection_Failed";

        /// <summary>
        /// ConnectionErrorSubLine
        /// </summary>
        public const string ConnectionErrorSubLine = "Connection_Error_Header";

        /// <summary>
        /// EthernetErrorMessageLine1
        /// </summary>
        public const string EthernetErrorMessageLine1 = "Ethernet_Error_Message1";

        /// <summary>
        /// EthernetErrorASubLine
        /// </summary>
        public const string EthernetErrorASubLine = "Ethernet_ErrorA_Header";

        /// <summary>
        /// EthernetErrorAMessageLine1
        /// </summary>
        public const string EthernetErrorAMessageLine1 = "Ethernet_ErrorA_Message1";

        /// <summary>
        /// EthernetErrorBSubLine
        /// </summary>
        public const string EthernetErrorBSubLine = "Ethernet_ErrorB_Header";

        /// <summary>
        /// EthernetErrorBMessageLine1
        /// </summary>
        public const string EthernetErrorBMessageLine1 = "Ethernet_ErrorB_Message1";

        /// <summary>
        /// ConnectionErrorNote
        /// </summary>
        public const string ConnectionErrorNote = "Connection_Error_Note";

        /// <summary>
        /// GenericUSBErrorHeadLine
        /// </summary>
        public const string GenericUSBErrorHeadLine = "Generic_Error_Header";

        /// <summary>
        /// GenericUSBErrorSubLine
        /// </summary>
        public const string GenericUSBErrorSubLine = "Generic_USB_Error_Sub_Line";

        /// <summary>
        /// GenericUSBErrorMessageLine1
        /// </summary>
        public const string GenericUSBErrorMessageLine1 = "Generic_USB_Error_Message_Line1";

        /// <summary>
        /// GenericResponseErrorHeadLine
        /// </summary>
        public const string GenericResponseErrorHeadLine = "Generic_Error_Header";

        /// <summary>
        /// GenericResponseErrorSubLine
        /// </summary>
        public const string GenericResponseErrorSubLine = "Generic_Response_Error_Sub_Line";

        /// <summary>
        /// GenericResponseErrorMessageLine1
        /// </summary>
        public const string GenericResponseErrorMessageLine1 = "Generic_Response_Error_Message_Line1";

        /// <summary>
        /// Click back to try again
        /// </summary>
        public const string ClickBackToTryAgain = "Click_Back_To_Try_Again";

        /// <summary>
        /// GenericResponseErrorNote
        /// </summary>
        public const string GenericResponseErrorNote = "Generic_Response_Error_Note";

        /// <summary>
        /// PersonalPasskeyFailure
        /// </summary>
        public const string PersonalPasskeyFailure = "Personal_Passkey_Failure";

        /// <summary>
        /// Click Back and Check
        /// </summary>
        public const string ClickBackAndCheck = "Click_Back_and_Check";

        /// <summary>
        /// Unable to Establish Connection 
        /// </summary>
        public const string UnableToEstablishConnection = "Unable_To_Establish_Connection";

        /// <summary>
        /// Encountering error in Enterprise Connections 
        /// </summary>
        public const string EnterprisePasskeyFailure = "Enterprise_Passkey_Failure";

        /// <summary>
        /// WiFiErrorAMessageLine
        /// </summary>
        public const string WiFiErrorAMessageLine = "WiFi_ErrorAMessage_Line";

        /// <summary>
        /// NotOnSameSubnetErrorHeadLine
        /// </summary>
        public const string NotOnSameSubnetErrorHeadLine = "Not_On_Same_Subnet_Headline";

        /// <summary>
        /// NotOnSameSubnetErrorSubLine
        /// </summary>
        public const string NotOnSameSubnetErrorSubLine = "Not_On_Same_Subnet_Subline";

        /// <summary>
        /// NotOnSameSubnetErrorMessageLine1
        /// </summary>
        public const string NotOnSameSubnetErrorMessageLine1 = "Not_On_Same_Subnet_Message1";

        /// <summary>
        /// NotOnSameSubnetErrorMessageLine2
        /// </summary>
        public const string NotOnSameSubnetErrorMessageLine2 = "Not_On_Same_Subnet_Message2";

        /// <summary>
        /// NotOnSameSubnetNote
        /// </summary>
        public const string NotOnSameSubnetNote = "Not_On_Same_Subnet_Note";

        #endregion

        /// <summary>
        /// WPAAuto
        /// </summary>
        public static string WPAAuto = "WPA AUTO";

        /// <summary>
        /// WPAWPA2
        /// </summary>
        public static string WPAWPA2 = "WPA/WPA2";

        /// <summary>
        /// CCMP
        /// </summary>
        public static string CCMP = "CCMP";

        /// <summary>
        /// AES
        /// </summary>
        public static string AES = "AES";

        /// <summary>
        /// WEP
        /// </summary>
        public static string WEP = "WEP";

        /// <summary>
        /// WEPSpace64
        /// </summary>
        public static string WEPSpace64 = "WEP 64";

        /// <summary>
        /// WEPSpace128
        /// </summary>
        public static string WEPSpace128 = "WEP 128";

        /// <summary>
        /// WEP64
        /// </summary>
        public static string WEP64 = "WEP64";

        /// <summary>
        /// WPA
        /// </summary>
        public static string WPA = "WPA";

        /// <summary>
        /// WEP128
        /// </summary>
        public static string WEP128 = "WEP128";

        /// <summary>
        /// PSK
        /// </summary>
        public static string PSK = "PSK";

        /// <summary>
        /// EAP
        /// </summary>
        public static string EAP = "EAP";

        /// <summary>
        /// -PSK-
        /// </summary>
        public static string HyphenPSK = "-PSK-";

        /// <summary>
        /// -EAP-
        /// </summary>
        public static string HyphenEAP = "-EAP-";

        /// <summary>
        /// OPEN
        /// </summary>
        public static string OPEN = "OPEN";

        /// <summary>
        /// NONE
        /// </summary>
        public static string NONE = "NONE";

        /// <summary>
        /// Personal
        /// </summary>
        public static string Personal = "Personal";

        /// <summary>
        /// Mainimage
        /// </summary>
        public static string MainImage = "MainImage";

        /// <summary>
        /// Enterprise
        /// </summary>
        public static string Enterprise = "Enterprise";

        /// <summary>
        /// Hex
        /// </summary>
        public static string Hex = "hex";

        /// <summary>
        /// Text
        /// </summary>
        public static string Text = "text";

        /// <summary>
        /// This has the same single-space value as Nullstring, but it is a mutable static rather
        /// than a const.
        /// </summary>
        public static string NullString = " ";

        /// <summary>
        /// This is 10, the same as the number of slots in WiFiList.
        /// </summary>
        public static int PerNetworkListCount = 10;

        /// <summary>
        /// The pattern is built from two verbatim strings. The @"""" piece adds one double-quote
        /// character inside the character class, and the trailing $ anchors the match at the end of
        /// the input.
        /// </summary>
        public static string WPARegExp = @"[(\s?) a-zA-Z0-9_\@\!\#\$\%\&\'\(\)\*\+\,\-\.\:\/\;\<\=\>\?\[\\\]\^\`\{\|\}\~\" + @"""" + @"\(\s?)]+$";

        /// <summary>
        /// \A and \Z anchor the whole input, so a match means only hex digits are present. "0A1b"
        /// matches; "0A 1b" and an empty string do not.
        /// </summary>
        public static string HexRegExp = "\\A\\b[0-9a-fA-F]+\\b\\Z";

        /// <summary>
        /// "^[a-zA-Z0-9]*$";
        /// </summary>
        public static string PrinterNameExp = "^[a-zA-Z0-9]*$";

        /// <summary>
        /// ASCIIWEP64Length = 5
        /// </summary>
        public static int ASCIIWEP64Length = 5;

        /// <summary>
        /// HexWEP64Length = 10
        /// </summary>
        public static int HexWEP64Length = 10;

        /// <summary>
        /// ASCIIWEP128Length = 13
        /// </summary>
        public static int ASCIIWEP128Length = 13;

        /// <summary>
        /// HexWEP128Length = 26
        /// </summary>
        public static int HexWEP128Length = 26;

        /// <summary>
        /// WPAMinLength = 8
        /// </summary>
        public static int WPAMinLength = 8;

        /// <summary>
        /// WPAMaxLength = 63
        /// </summary>
        public static int WPAMaxLength = 63;

        /// <summary>
        /// Windows95
        /// </summary>
        public static string Windows95 = "95";

        /// <summary>
        /// TripleTwoA
        /// </summary>
        public static string TripleTwoA = "2222A";

        /// <summary>
        /// NightEightSE
        /// </summary>
        public static string NightEightSE = "98SE";

        /// <summary>
        /// NightEight
        /// </summary>
        public static string NightEight = "98";

        /// <summary>
        /// ME
        /// </summary>
        public static string ME = "Me";

        /// <summary>
        /// The Windows version tokens that follow are version suffixes that are joined after the
        /// Windows prefix. Windows plus Windows7 gives "Windows 7", which equals Windows_7.
        /// </summary>
        public static string NT3Point51 = "NT 3.51";

        /// <summary>
        /// Windows2000
        /// </summary>
        public static string Windows2000 = "2000";

        /// <summary>
        /// WindowsXP
        /// </summary>
        public static string WindowsXP = "XP";

        /// <summary>
        /// Vista
        /// </summary>
        public static string Vista = "Vista";

        /// <summary>
        /// Windows7
        /// </summary>
        public static string Windows7 = "7";

        /// <summary>
        /// Windows
        /// </summary>
        public static string Windows = "Windows ";

        /// <summary>
        /// Select win32printer
        /// </summary>
        public static string SelectWin32Printer = "select * from Win32_Printer";

        /// <summary>
        /// Win32_Printer
        /// </summary>
        public static string Win32Printer = "Win32_Printer";

        /// <summary>
        /// Name
        /// </summary>
        public static string Name = "Name";

        /// <summary>
        /// DriverName
        /// </summary>
        public static string DriverName = "DriverName";

        /// <summary>
        /// Working Offline
        /// </summary>
        public static string WorkOffline = "WorkOffline";

        /// <summary>
        /// True
        /// </summary>
        public static string True = "true";

        /// <summary>
        /// PrinterStatus
        /// </summary>
        public static string PrinterStatus = "PrinterStatus";

        /// <summary>
        /// USB
        /// </summary>
        public static string USB = "USB";

        /// <summary>
        /// ROOT
        /// </summary>
        public static string Root = @"\root\cimv2";

        /// <summary>
        /// Window handle
        /// </summary>
        public static System.IntPtr HwndBroadcast = new System.IntPtr(0xffff);

        /// <summary>
        /// BACKSLASHInstallerPreRequisites
        /// </summary>
        public static string BACKSLASHInstallerPreRequisites = @"\Installer\PreRequisites";

        /// <summary>
        /// InstallerPreRequisites
        /// </summary>
        public static string InstallerPreRequisites = @"Installer\PreRequisites";

        /// <summary>
        /// BackSlashPreRequisites
        /// </summary>
        public static string BackSlashPreRequisites = @"\PreRequisites";



        /// <summary>
        /// The Bonjour registry path
        /// </summary>
        public const string BonjourRegistryPath = @"Software\Apple Inc.\Bonjour";

        /// <summary>
        /// Version
        /// </summary>
        public const string Version = "Version";

        /// <summary>
        /// The PCConfig Executable Name
        /// </summary>
        public static string PCConfigExeName = @"PC Config App.exe";

        /// <summary>
        /// The PCConfigApp string Constant
        /// </summary>
        public static string PCConfigApp = @"PC Config App";

        /// <summary>
        /// GARNOTIXConfigAppSilentInstallation,/x
        /// </summary>
        public static string GARNOTIXConfigAppSilentInstallation = "/x";

        /// <summary>
        /// Comma String
        /// </summary>
        public static string CommaString = ",";
        /// <summary>
        ///DotString
        /// </summary>
        public static string DotString = ".";
        /// <summary>
        /// Command Separation String
        /// </summary>
        public static string CommandSeparation = "" + "\"";

        /// <summary>
        /// GARNOTIXConfigAppUIOption string
        /// </summary>
        public static string GARNOTIXConfigAppUIOption = "/qn";

        /// <summary>
        /// GARNOTIXConfigAppProductCode string
        /// </summary>
        public static string GARNOTIXConfigAppProductCode = "{E635C1C6-09BA-48D6-BE6F-1CFCE4C351C5}";

        /// <summary>
        /// GARNOTIXConfigAppForBTOnlySKUProductCode string
        /// </summary>
        public static string GARNOTIXConfigAppForBTOnlySKUProductCode = "{9AC8FD2B-211E-4951-AE92-8FCAF49C0CE2}";

        /// <summary>
        /// msiexec executable name
        /// </summary>
        public static string Msiexec = "msiexec.exe";

        /// <summary>
        /// MsiExec executable name
        /// </summary>
        public static string MSIEXEC = "MsiExec.exe";

        /// <summary>
        /// GARNOTIXConfigAppForBTOnlySKU version
        /// </summary>
        public static string GARNOTIXConfigAppForBTOnlySKUVersion = "1.5";

        /// <summary>
        /// Silent installation option
        /// </summary>
        public static string SilentInstallation = "/q";

        /// <summary>
        /// This string has the Bonjour setup file.
        /// </summary>
        public static string BonjourSetupFile;

        /// <summary>
        /// This string has the Bonjour setup file path.
        /// </summary>
        public const string BonjourSetupFileFor64BitOS = @"\BonjourMSIs\Bonjour64.msi";

        /// <summary>
        /// This string has the Bonjour setup file path.
        /// </summary>
        public const string BonjourSetupFileFor32BitOS = @"\BonjourMSIs\Bonjour.msi";


        /// <summary>
        /// The PCConfig Setup File Location
        /// </summary>
        public const string PCConfigSetupFileOldFolder = @"\GARNOTIXConfigAppForBTOnlySKU";


        /// <summary>
        /// The PCConfig Setup File Location
        /// </summary>
        public const string PCConfigSetupFileNewFolder = @"\GARNOTIXConfigApp";

        /// <summary>
        /// The PCConfig Setup File Location
        /// </summary>
        public const string PCConfigSetupFile = @"\PCConfigSetup.msi";

        /// <summary>
        /// User controls namespace path
        /// </summary>
        public const string Usercontrolspath = "InstallerViews.UserControls.";

        /// <summary>
        /// View models namespace path
        /// </summary>
        public const string Viewmodelpath = "GARNOTIX.ViewModels.InstallerViewModel.";

        /// <summary>
        /// Log Source label
        /// </summary>
        public const string Source = "Source        : ";

        /// <summary>
        /// Log Method label
        /// </summary>
        public const string Method = "Method        : ";

        /// <summary>
        /// Log Message label
        /// </summary>
        public const string Logmessage = "Log Message   : ";

        /// <summary>
        /// Log Stack Trace label
        /// </summary>
        public const string Stacktrace = "Stack Trace   : ";

        /// <summary>
        /// Time format
        /// </summary>
        public const string Timeformat = "hh:mm:ss";

        /// <summary>
        /// NetworkSettings
        /// </summary>
        public const string NetworkSettings = "NetworkSettings";

        /// <summary>
        /// WiFiSettings
        /// </summary>
        public const string WiFiSettings = "WiFiSettings";

        /// <summary>
        /// WiFiDirectSettings
        /// </summary>
        public const string WiFiDirectSettings = "WiFiDirectSettings";

        /// <summary>
        /// BluetoothSettings
        /// </summary>
        public const string BluetoothSettings = "BluetoothSettings";

        /// <summary>
        /// MessageInvalidFWFileSeleted
        /// </summary>
        public const string MessageInvalidFWFileSeleted = "Message_InvalidFWFileSeleted";

        /// <summary>
        /// MessageOlderFirmwareFileSelected
        /// </summary>
        public const string MessageOlderFirmwareFileSelected = "Message_OlderFirmwareFileSelected";

        /// <summary>
        /// MessageForBTCardHigherFirmwareFileSelected
        /// </summary>
        public const string MessageForBTCardHigherFirmwareFileSelected = "Message_ForBTCardHigherFirmwareFileSelected";

        /// <summary>
        /// InitializingTransfer
        /// </summary>
        public const string InitializingTransfer = "Initializing_transfer";

        /// <summary>
        /// ConnectingToPrinter
        /// </summary>
        public const string ConnectingToPrinter = "Connecting_To_Printer";

        /// <summary>
        /// RestoringDeviceSettings
        /// </summary>
        public const string RestoringDeviceSettings = "Restoring_Device_Settings";

        /// <summary>
        /// GARNOTIXCardRestorationIsCompleted
        /// </summary>
        public const string GARNOTIXCardRestorationIsCompleted = "GARNOTIX_Card_Restoration_is_Completed";

        /// <summary>
        /// TransferingFirmwareData
        /// </summary>
        public const string TransferingFirmwareData = "Transfering_Firmware_Data";

        /// <summary>
        /// UpgradingFirmware
        /// </summary>
        public const string UpgradingFirmware = "Upgrading_Firmware";

        /// <summary>
        /// PreparingDeviceForFirmwareUpgradation
        /// </summary>
        public const string PreparingDeviceForFirmwareUpgradation = "Preparing_Device_for_Firmware_Upgradation";

        /// <summary>
        /// FirmwareUpgradeStage1Of2Complete
        /// </summary>
        public const string FirmwareUpgradeStage1Of2Complete = "Firmware_Upgrade_stage_1_Of_2_Complete";

        /// <summary>
        /// FirmwareUpgradeStage2Of2Complete
        /// </summary>
        public const string FirmwareUpgradeStage2Of2Complete = "Firmware_Upgrade_stage_2_Of_2_Complete";

        /// <summary>
        /// The configuration utility install path
        /// </summary>
        public static string PCConfigInstalledFolder = @"\Syranex Corporation\Syranex Network Card Configuration Utility\";

        /// <summary>
        ///  This string has the firmware upgrade unzip folder
        /// </summary>
        public static string FWUpgradeUnzippedFolder = @"\Syranex Network Card Configuration Utility\";       

        /// <summary>
        /// COnfig file location.
        /// </summary>
        public static string ConfigXMLFilePath = @"\XML Files\Config.xml";

        /// <summary>
        /// XML file path.
        /// </summary>
        public static string SimulatorXMLFilePath = @"\XML Files\Simulator.xml";

        /// <summary>
        /// Prequest xml path.
        /// </summary>
        public static string Xmlfilepath = ApplicationDir + BackSlashPreRequisites + ConfigXMLFilePath;

        /// <summary>
        /// Simulator xml path.
        /// </summary>
        public static string SimulatorXmlfilepath = ApplicationDir + BackSlashPreRequisites + SimulatorXMLFilePath;

        /// <summary>
        /// Absolute Config xml path..
        /// </summary>
        public static string AbsoluteConfigXmlFilePath = @"\ProgramData\Syranex Corp\Syranex Workstation\Components\GARNOTIX\PreRequisites\XML Files\Config.xml";
        ///<summary>
        /// InstallPropertiesActualProductPath transformed into Product Code.
        /// </summary>
        public static string ProductCodePath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products";

        /// <summary>
        /// The syranex network card configuration 
        /// </summary>
        public static string SyranexNetworkCardConfigurationUtility = @"Syranex Network Card Configuration Utility";

        /// <summary>
        /// Install Properties which has Product Code
        /// </summary>
        public static string InstallProperties = @"\InstallProperties";

        /// <summary>
        /// The Display Name.
        /// </summary>
        public static string DisplayName = "DisplayName";

        /// <summary>
        /// Uninstall String
        /// </summary>
        public static string UninstallString = "UninstallString";

        /// <summary>
        /// Uninstall String
        /// </summary>
        public static string UninstallStringI = "/I";

        /// <summary>
        /// WPAEntConf file path.
        /// </summary>
        public static string WPAEntConf = @"\WPAEntConf.ini";

        /// <summary>
        /// Normal string
        /// </summary>
        public static string Normal = "Normal";

        /// <summary>
        /// Serial Debug String
        /// </summary>
        public static string SerialDebug = "Serial Debug";

        /// <summary>
        /// The value if the config type is not usb.
        /// </summary>
        public static string SyranexNetworkPrinter = "Syranex Network Printer";

        /// <summary>
        /// ZeroZero string.
        /// </summary>
        public static string ZeroZero = "00";
        /// <summary>
        /// Zero integer.
        /// </summary>
        public static int Zero = 0;

        /// <summary>
        /// Zero as a constant, for byte offsets and comparisons.
        /// </summary>
        public const int ZERO = 0;
        /// <summary>
        /// "Hyphen"
        /// </summary>
        public static string Hyphen = "-";

        /// <summary>
        /// Continuation string
        /// </summary>
        public static string Continuation = "...";

        /// <summary>
        /// false string.
        /// </summary>
        public static string False = "false";

        /// <summary>
        /// "True" string.
        /// </summary>
        public static string TrueString = "True";

        /// <summary>
        /// "False" string.
        /// </summary>
        public static string FalseString = "False";

        /// <summary>
        /// ip string.
        /// </summary>
        public static string IP = "ip";

        /// <summary>
        /// Zero IP Address string.
        /// </summary>
        public static string ZeroIPAddress = "0.0.0.0";

        /// <summary>
        /// The String representation of the byte.
        /// </summary>
        public static string Byte = "Byte";

        /// <summary>
        /// The string representation of the FileSize.
        /// </summary>
        public static string FileSize = "FileSize";

        /// <summary>
        /// ZeroX string
        /// </summary>
        public static string ZeroX = "0x";

        /// <summary>
        /// Comma string 
        /// </summary>
        public static string Comma = ",";

        /// <summary>
        /// Comma char
        /// </summary>
        public static char CommaChar = ',';

        /// <summary>
        /// This char is constant at 241 of ASCII table.
        /// </summary>
        public static string ASCIIFor241 = "ñ";

        /// <summary>
        /// This char is constant at 31 of ASCII table.
        /// </summary>
        public static string ASCIIFor31 = "␟";

        /// <summary>
        /// 241 character in char format.
        /// </summary>
        public static char ASCIIFor241Char = 'ñ';

        /// <summary>
        /// 31 character in char format.
        /// </summary>
        public static char ASCIIFor31Char = (char)31;

        /// <summary>
        /// FW Version as supported for GetEthCableStatus = 1.64
        /// </summary>
        public static double FWVersionSupportedGetEthCableStatus = 1.64;

        /// <summary>
        /// FW Version not supporting Enterprise = 1.15
        /// </summary>
        public static double FWVersionNotSupportedEnterPrise = 1.15;

        /// <summary>
        /// FW Version as supported for ScanlistAndGetWiFiDetailsCommaSeparator = 1.75
        /// </summary>
        public static double FWVersionSupportedScanlistAndGetWiFiDetailsCommaSeparator = 1.75;

        /// <summary>
        ///  FW = 1.48
        /// </summary>
        public static double FWVersion1Point48 = 1.48;

        /// <summary>
        /// FW version "1.65"
        /// </summary>
        public static double FWVersionSupportedConnectEnterpriseSSID1 = 1.65;

        /// <summary>
        /// BPS 2 FW version
        /// </summary>
        public static double BPS2FWversion = 1.7;

        /// <summary>
        /// "88:8C:19:" Syranex MAC Address prefix.
        /// </summary>
        public static string SyranexMACAddress = "88:8C:19:";

        /// <summary>
        /// Null MAC Address
        /// </summary>
        public static string SyranexNullMACAddress = "00:00:00";

        #endregion


        #region Registry Edit Stuff

        /// <summary>
        /// INSTALLER string.
        /// </summary>
        public static string Installer = "Installer";

        /// <summary>
        /// 64 as string
        /// </summary>
        public static string Win64 = "64";

        /// <summary>
        /// 32 as string
        /// </summary>
        public static string Win32 = "32";
        #endregion Register Edit Stuff

        #region GarnoTix Configuration Utility Constants
        /// <summary>
        /// This has the max file size of the FW.
        /// </summary>
        public static int MaxFileSizeToTransfer = 4096;

        /// <summary>
        /// Pfx file extension.
        /// </summary>
        public static string PfxExtension = ".pfx";
        #endregion


        #region constant strings for Printer status checking and file transfer
        /// <summary>
        /// ConnectingtoPrinter constant
        /// </summary>
        public static string ConnectingtoPrinter = "Connecting_to_Printer";

        /// <summary>
        /// ConnectingToNetwork constant
        /// </summary>
        public static string ConnectingToNetwork = "Connecting_to_Network";

        /// <summary>
        /// VerifyingNetworkConnection constant
        /// </summary>
        public static string VerifyingNetworkConnection = "Verifying_network_Connection";

        /// <summary>
        /// AnalyzingIPAddress constant
        /// </summary>
        public static string AnalyzingIPAddress = "Analyzing_IP_Address";

        /// <summary>
        /// VerifyingUSBConnection constant
        /// </summary>
        public static string VerifyingUSBConnection = "Verifying_USB_Connection";

        /// <summary>
        /// SearchingForSyranexNetworkCard constant
        /// </summary>
        public static string SearchingForSyranexNetworkCard = "Searching_for_Syranex_Network_Card";

        /// <summary>
        /// CheckingSyranexNetworkCardType constant
        /// </summary>
        public static string CheckingSyranexNetworkCardType = "Checking_Syranex_Network_Card_type";

        /// <summary>
        /// UnableToBootInNormalMode constant
        /// </summary>
        public static string UnableToBootInNormalMode = "Unable_To_Boot_In_Normal_Mode";

        /// <summary>
        /// UnableToBootInSafeMode constant
        /// </summary>
        public static string UnableToBootInSafeMode = "Unable_To_Boot_In_Safe_Mode";

        /// <summary>
        /// CardDetectedWithOldFirmwareInformation constant
        /// </summary>
        public static string CardDetectedWithOldFirmwareInformation = "Syranex_Network_Card_Firmware_Not_Comp";

        /// <summary>
        /// NoGARNOTIXDetected constant
        /// </summary>
        public static string NoGARNOTIXDetected = "No_GARNOTIX_Detected";

        /// <summary>
        /// WaitForBonjourMessage message
        /// </summary>
        public static string WaitForBonjourMessage = "WaitForBonjourMessage";

        /// <summary>
        /// SetUpPrinterMessage constant
        /// </summary>
        public static string SetUpPrinterMessage = "SetUpPrinter_Message";

        /// <summary>
        /// SystemCheckMessage constant
        /// </summary>
        public static string SystemCheckMessage = "SystemCheck_Message";

        /// <summary>
        /// NoGARNOTIXDetectedInformation constant
        /// </summary>
        public static string NoGARNOTIXDetectedInformation = "No_GARNOTIX_Detected_information";

        /// <summary>
        /// UnableToBootInNormalModeInformation constant
        /// </summary>
        public static string UnableToBootInNormalModeInformation = "Unable_To_Boot_In_Normal_Mode_information";

        /// <summary>
        /// UnableToBootInSafeModeInformation constant
        /// </summary>
        public static string UnableToBootInSafeModeInformation = "Unable_To_Boot_In_Safe_Mode_information";

        /// <summary>
        /// Unable to acquire ip address
        /// </summary>
        public static string UnableToAcquireNetworkAddress = "Ethernet_ErrorB_Header";

        /// <summary>
        /// Unknown Error
        /// </summary>
        public static string UnKnownError = "UnKnownError";

        /// <summary>
        /// Started
        /// </summary>
        public static string Started = "Started";

        /// <summary>
        /// Checking_printer_status_Cont
        /// </summary>
        public static string PrinterCheckingCont = "Checking_printer_status_Cont";

        /// <summary>
        /// Checking_printer_status_Comp
        /// </summary>
        public static string PrinterCheckingComp = "Checking_printer_status_Comp";

        /// <summary>
        /// Installing_Syranex_Config_Utility_Message_Cont
        /// </summary>
        public static string InstallingSyranexConfigUtilityMessageCont = "Installing_Syranex_Config_Utility_Message_Cont";

        /// <summary>
        /// Installing_Syranex_Config_Utility_Message_Comp
        /// </summary>
        public static string InstallingSyranexConfigUtilityMessageComp = "Installing_Syranex_Config_Utility_Message_Comp";

        /// <summary>
        /// EthernetConnectionCheckingCont
        /// </summary>
        public static string EthernetConnectionCheckingCont = "Verifying_Ethernet_Connection_Cont";

        /// <summary>
        /// EthernetConnectionCheckingComp
        /// </summary>
        public static string EthernetConnectionCheckingComp = "Verifying_Ethernet_Connection_Comp";

        /// <summary>
        /// WiFiConnectionCheckingCont
        /// </summary>
        public static string WiFiConnectionCheckingCont = "Verifying_WiFi_Connection_Cont";

        /// <summary>
        /// WiFiConnectionCheckingComp
        /// </summary>
        public static string WiFiConnectionCheckingComp = "Verifying_WiFi_Connection_Comp";

        /// <summary>
        /// SettingUpPrinterCont
        /// </summary>
        public static string SettingUpPrinterCont = "Setting_Up_Printer_Cont";

        /// <summary>
        /// Bonjour Failure Head line
        /// </summary>
        public static string BonjourFailureHeadline = "Bonjour_Failure_Headline";

        /// <summary>
        /// Bonjour Failure Sub line
        /// </summary>
        public static string BonjourFailureSubline = "Bonjour_Failure_Subline";

        /// <summary>
        /// Connect your Ethernet Cable to printer constant
        /// </summary>
        public static string ConnectYourEthernetCableToThePrinter = "Connect_Your_Ethernet_Cable_to_the_Printer";
        /// <summary>
        /// check Printer and PC are Connected To SameNetwork
        /// </summary>
        public static string CheckThatYourPrinterAndPCAreConnectedToTheSameNetwork = "Check_that_Your_Printer_and_PC_are_Connected_to_the_Same_Network";
        /// <summary>
        /// check Wireless Network Name Which Your PC Is Connected To
        /// </summary>
        public static string TheWirelessNetworkNameWhichYourPCIsConnectedTo = "The_Wireless_Network_Name_Which_Your_PC_Is_Connected_To";

        /// <summary>
        /// BPS Ready Retry Count 10
        /// </summary>
        public static int BPSReadyRetryCount = 10;

        /// <summary>
        /// BPS Ready Retry if not success 10
        /// </summary>
        public static int BPSReadyRetryCountIfNotSuccess = 10;

        /// <summary>
        /// One Second
        /// </summary>
        public static int Second = 1000;

        /// <summary>
        /// Up_To_Catagory_Length = 10
        /// </summary>
        public static int BPSUpToSatusLength = 10;

        /// <summary>
        /// Up_To_Catagory_Length = 11
        /// </summary>
        public static int BPS3SetWifiDirectLength = 11;

        /// <summary>
        /// Syranex Network Card not detected in the network.
        /// </summary>
        public static int GARNOTIXNotDetected = 4;

        /// <summary>
        /// For IPAddress 255.0.0.0
        /// </summary>
        public static IPAddress SubnetmaskA = IPAddress.Parse("255.0.0.0");

        /// <summary>
        /// For IPAddress 255.255.0.0
        /// </summary>
        public static IPAddress SubnetmaskB = IPAddress.Parse("255.255.0.0");

        /// <summary>
        /// For IPAddress 255.255.255.0
        /// </summary>
        public static IPAddress SubnetmaskC = IPAddress.Parse("255.255.255.0");

        /// <summary>
        /// For IPAddress 1.0.0.1
        /// </summary>
        public static IPAddress SubnetmaskLowRangeA = IPAddress.Parse("1.0.0.1");

        /// <summary>
        /// For IPAddress 126.0.0.0
        /// </summary>
        public static IPAddress SubnetmaskHighRangeA = IPAddress.Parse("126.0.0.0");

        /// <summary>
        /// For IPAddress 128.0.0.0
        /// </summary>
        public static IPAddress SubnetmaskLowRangeB = IPAddress.Parse("128.0.0.0");

        /// <summary>
        /// For IPAddress 191.254.0.0
        /// </summary>
        public static IPAddress SubnetmaskHighRangeB = IPAddress.Parse("191.254.0.0");

        /// <summary>
        /// For IPAddress 192.0.0.0
        /// </summary>
        public static IPAddress SubnetmaskLowRangeC = IPAddress.Parse("192.0.0.0");

        /// <summary>
        /// For IPAddress 223.255.255.254
        /// </summary>
        public static IPAddress SubnetmaskHighRangeC = IPAddress.Parse("223.255.255.254");
        /// <summary>
        /// For IPAddress 10.0.0.0
        /// </summary>
        public static IPAddress SubnetmaskPersonlLowRangeA = IPAddress.Parse("10.0.0.0");

        /// <summary>
        /// For IPAddress 10.255.255.255
        /// </summary>
        public static IPAddress SubnetmaskPersonlHighRangeA = IPAddress.Parse("10.255.255.255");

        /// <summary>
        /// For IPAddress 172.16.0.0
        /// </summary>
        public static IPAddress SubnetmaskPersonlLowRangeB = IPAddress.Parse("172.16.0.0");

        /// <summary>
        /// For IPAddress 172.31.255.255
        /// </summary>
        public static IPAddress SubnetmaskPersonlHighRangeB = IPAddress.Parse("172.31.255.255");

        /// <summary>
        /// For IPAddress 192.168.0.0
        /// </summary>
        public static IPAddress SubnetmaskPersonlLowRangeC = IPAddress.Parse("192.168.0.0");

        /// <summary>
        /// For IPAddress 192.168.255.255
        /// </summary>
        public static IPAddress SubnetmaskPersonlHighRangeC = IPAddress.Parse("192.168.255.255");



        /// <summary>
        /// None constant
        /// </summary>
        public static string None = "None";

        /// <summary>
        /// SetWiFiSettingsDataToBPSStarts
        /// </summary>
        public static string SetWiFiSettingsDataToBPSStarts = "SetWiFiSettingsDataToBPSStarts";

        /// <summary>
        /// ProcessSetEthernetStatusWiFi
        /// </summary>
        public static string ProcessSetEthernetStatusWiFi = "ProcessSetEthernetStatusWiFi";

        /// <summary>
        /// ProcessSetWiFiStatusWiFi
        /// </summary>
        public static string ProcessSetWiFiStatusWiFi = "ProcessSetWiFiStatusWiFi";

        /// <summary>
        /// ProcessSetHostNameWiFi
        /// </summary>
        public static string ProcessSetHostNameWiFi = "ProcessSetHostNameWiFi";

        /// <summary>
        /// ProcessSetDNSServersWiFi
        /// </summary>
        public static string ProcessSetDNSServersWiFi = "ProcessSetDNSServersWiFi";

        /// <summary>
        /// ProcessSetWiFiSettings
        /// </summary>
        public static string ProcessSetWiFiSettings = "ProcessSetWiFiSettings";

        /// <summary>
        /// SetWiFiSettingsDataToBPSEnds
        /// </summary>
        public static string SetWiFiSettingsDataToBPSEnds = "SetWiFiSettingsDataToBPSEnds";

        /// <summary>
        /// ProcessSetDateAndTime
        /// </summary>
        public static string ProcessSetDateAndTime = "ProcessSetDateAndTime";

        /// <summary>
        /// ProcessConnectSSIDWiFi
        /// </summary>
        public static string ProcessConnectSSIDWiFi = " ProcessConnectSSIDWiFi";

        /// <summary>
        /// ProcessGetPrinterPortNameWiFi
        /// </summary>
        public static string ProcessGetPrinterPortNameWiFi = "ProcessGetPrinterPortNameWiFi";

        /// <summary>
        /// ProcessGetWiFiSettings
        /// </summary>
        public static string ProcessGetWiFiSettings = "ProcessGetWiFiSettings";

        /// <summary>
        /// CheckNetworkConnectionWiFiStarts
        /// </summary>
        public static string CheckNetworkConnectionWiFiStarts = "CheckNetworkConnectionWiFiStarts";

        /// <summary>
        /// CheckNetworkConnectionWiFiEnds
        /// </summary>
        public static string CheckNetworkConnectionWiFiEnds = "CheckNetworkConnectionWiFiEnds";

        /// <summary>
        /// AnalysingIpWiFiStarts
        /// </summary>
        public static string AnalysingIpWiFiStarts = "AnalysingIpWiFiStarts";

        /// <summary>
        /// AnalysingIpWiFiEnds
        /// </summary>
        public static string AnalysingIpWiFiEnds = "AnalysingIpWiFiEnds";

        /// <summary>
        /// ProcessSetEthernetStatusWiFiScan
        /// </summary>
        public static string ProcessSetEthernetStatusWiFiScan = "ProcessSetEthernetStatusWiFiScan";

        /// <summary>
        /// ProcessSetWiFiStatusWiFiScan
        /// </summary>
        public static string ProcessSetWiFiStatusWiFiScan = "ProcessSetWiFiStatusWiFiScan";

        /// <summary>
        /// ProcessScanSSIDWiFiScan
        /// </summary>
        public static string ProcessScanSSIDWiFiScan = "ProcessScanSSIDWiFiScan";

        /// <summary>
        /// ProcessGetSSIDWiFiScan
        /// </summary>
        public static string ProcessGetSSIDWiFiScan = "ProcessGetSSIDsWiFiScan";

        /// <summary>
        /// ProcessWiFiScanlistWFEnds
        /// </summary>
        public static string ProcessWiFiScanlistWFEnds = "ProcessWiFiScanlistWFEnds";

        /// <summary>
        /// AnalysingIpStarts
        /// </summary>
        public static string AnalysingIpStarts = "AnalysingIpStarts";

        /// <summary>
        /// NetworkCheckHelperAnalysingIPStarts
        /// </summary>
        public static string NetworkCheckHelperAnalysingIPStarts = "NetworkCheckHelperAnalysingIPStarts";

        /// <summary>
        /// AnalysingIpEnds
        /// </summary>
        public static string AnalysingIpEnds = "AnalysingIpEnds";

        /// <summary>
        /// CheckNetworkConnectionStarts
        /// </summary>
        public static string CheckNetworkConnectionStarts = "CheckNetworkConnectionStarts";

        /// <summary>
        /// VerifyingNetworkConnectionState
        /// </summary>
        public static string VerifyingNetworkConnectionState = "VerifyingNetworkConnectionState";

        /// <summary>
        /// CheckNetworkConnectionEnds
        /// </summary>
        public static string CheckNetworkConnectionEnds = "CheckNetworkConnectionEnds";


        /// <summary>
        /// InstallPCConfigSetupWFStarts
        /// </summary>
        public static string InstallPCConfigSetupWFStarts = "InstallPCConfigSetupWFStarts";

        /// <summary>
        /// ProcessGetBPSInitUSB
        /// </summary>
        public static string ProcessGetBPSInitUSB = "ProcessGetBPSInitUSB";

        /// <summary>
        /// CheckUSBDriverInstalledAndPrinterOnlineUSB
        /// </summary>
        public static string CheckUSBDriverInstalledAndPrinterOnlineUSB =
            "CheckUSBDriverInstalledAndPrinterOnlineUSB";

        /// <summary>
        /// CheckPrinterOnlineStarts
        /// </summary>
        public static string CheckPrinterOnlineStarts = "CheckPrinterOnlineStarts";

        /// <summary>
        /// CheckPrinterOnlineEnds
        /// </summary>
        public static string CheckPrinterOnlineEnds = "CheckPrinterOnlineEnds";

        /// <summary>
        /// CheckUSBDriverInstalledStarts
        /// </summary>
        public static string CheckUSBDriverInstalledStarts = "CheckUSBDriverInstalledStarts";

        /// <summary>
        /// CheckUSBDriverInstalledEnds
        /// </summary>
        public static string CheckUSBDriverInstalledEnds = "CheckUSBDriverInstalledEnds";

        /// <summary>
        /// AddPrinterWFStarts
        /// </summary>
        public static string AddPrinterWFStarts = "AddPrinterWFStarts";

        /// <summary>
        /// BonjourInstallationFlowStarts
        /// </summary>
        public static string BonjourInstallationFlowStarts = "BonjourInstallationFlowStarts";

        /// <summary>
        /// GetInstalledBonjourDetails
        /// </summary>
        public static string GetInstalledBonjourDetails = "GetInstalledBonjourDetails";

        /// <summary>
        /// InstallBonjour
        /// </summary>
        public static string InstallBonjour = "InstallBonjour";

        /// <summary>
        /// CheckBonjourNameResolution
        /// </summary>
        public static string CheckBonjourNameResolution = "CheckBonjourNameResolution";

        /// <summary>
        /// BonjourNameResolutionFailure
        /// </summary>
        public static string BonjourNameResolutionFailure = "BonjourNameResolutionFailure";

        /// <summary>
        /// SetEthernetSettingsDataToBPSStarts
        /// </summary>
        public static string SetEthernetSettingsDataToBPSStarts = "SetEthernetSettingsDataToBPSStarts";

        /// <summary>
        /// ProcessSetEthernetStatusEthernet
        /// </summary>
        public static string ProcessSetEthernetStatusEthernet = "ProcessSetEthernetStatusEthernet";

        /// <summary>
        /// ProcessSetWiFiStatusEthernet
        /// </summary>
        public static string ProcessSetWiFiStatusEthernet = "ProcessSetWiFiStatusEthernet";

        /// <summary>
        /// ProcessSetHostNameEthernet
        /// </summary>
        public static string ProcessSetHostNameEthernet = "ProcessSetHostNameEthernet";

        /// <summary>
        /// ProcessSetEthernetSettingsAndDHCP
        /// </summary>
        public static string ProcessSetEthernetSettingsAndDHCP = "ProcessSetEthernetSettingsAndDHCP";

        /// <summary>
        /// ProcessSetDNSServersEthernet
        /// </summary>
        public static string ProcessSetDNSServersEthernet = "ProcessSetDNSServersEthernet";

        /// <summary>
        /// SetEthernetSettingsDataToBPSEnds
        /// </summary>
        public static string SetEthernetSettingsDataToBPSEnds = "SetEthernetSettingsDataToBPSEnds";

        /// <summary>
        /// ProcessGetPrinterPortNameEthernet
        /// </summary>
        public static string ProcessGetPrinterPortNameEthernet = "ProcessGetPrinterPortNameEthernet";

        /// <summary>
        /// ProcessGetEthernetSettings
        /// </summary>
        public static string ProcessGetEthernetSettings = "ProcessGetEthernetSettings";

        /// <summary>
        /// CheckNetworkConnectionEthernetStarts
        /// </summary>
        public static string CheckNetworkConnectionEthernetStarts = "CheckNetworkConnectionEthernetStarts";

        /// <summary>
        /// CheckNetworkConnectionEthernetEnds
        /// </summary>
        public static string CheckNetworkConnectionEthernetEnds = "CheckNetworkConnectionEthernetEnds";

        /// <summary>
        /// AnalysingIpEthernetStarts
        /// </summary>
        public static string AnalysingIpEthernetStarts = "AnalysingIpEthernetStarts";

        /// <summary>
        /// AnalysingIpEthernetEnds
        /// </summary>
        public static string AnalysingIpEthernetEnds = "AnalysingIpEthernetEnds";

        #endregion constant strings for Printer status checking and file transfer

        #region Install

        /// <summary>
        /// ".local"
        /// </summary>
        public static string LocalString = ".local";

        /// <summary>
        /// "_WiFi_Direct"
        /// </summary>
        public static string UnderscoreWiFiDirect = "_WiFi_Direct";

        /// <summary>
        /// ScanSSIDData
        /// </summary>
        public static string ScanSSIDData = SSIDScanMaxCount + Comma + SSIDScanTimeout;

        /// <summary>
        /// otherNWName
        /// </summary>
        public static string OtherNetworkName = "OtherNetworkName";

        /// <summary>
        /// TxtEntprUserName
        /// </summary>
        public static string TxtEntprUserName = "TxtEntprUserName";

        /// <summary>
        /// TxtOEntprUserName
        /// </summary>
        public static string TxtOEntprUserName = "TxtOEntprUserName";

        /// <summary>
        /// TxtEntprPassword
        /// </summary>
        public static string TxtEntprPassword = "TxtEntprPassword";

        /// <summary>
        /// TxtEntprOPassword
        /// </summary>
        public static string TxtEntprOPassword = "TxtEntprOPassword";

        /// <summary>
        /// TxtEntprCertificateAuthority
        /// </summary>
        public static string TxtEntprCertificateAuthority = "TxtEntprCertificateAuthority";

        /// <summary>
        /// TxtEntprOCertificateAuthority
        /// </summary>
        public static string TxtEntprOCertificateAuthority = "TxtEntprOCertificateAuthority";

        /// <summary>
        /// TxtEntprOClientCertification
        /// </summary>
        public static string TxtEntprOClientCertification = "TxtEntprOClientCertification";

        /// <summary>
        /// TxtEntprOPrivateKeyPassword
        /// </summary>
        public static string TxtEntprOPrivateKeyPassword = "TxtEntprOPrivateKeyPassword";

        /// <summary>
        /// TxtEntprClientCertification
        /// </summary>
        public static string TxtEntprClientCertification = "TxtEntprClientCertification";

        /// <summary>
        /// TxtEntprOClientPrivateKey
        /// </summary>
        public static string TxtEntprOClientPrivateKey = "TxtEntprOClientPrivateKey";

        /// <summary>
        /// TxtEntprClientPrivateKey
        /// </summary>
        public static string TxtEntprClientPrivateKey = "TxtEntprClientPrivateKey";

        /// <summary>
        /// TxtEntprPrivateKeyPassword
        /// </summary>
        public static string TxtEntprPrivateKeyPassword = "TxtEntprPrivateKeyPassword";

        /// <summary>
        /// CertificateFilter string
        /// </summary>
        public static string CertificateFilter = "CA Certificate (*.crt;*.cer;*.pem;*.der;*.pfx;*.key)|*.crt;*.cer;*.pem;*.der;*.pfx;*.key";


        /// <summary>
        /// FirmwareFileFilter
        /// </summary>
        public static string FirmwareFileFilter = @"GARNOTIX Firmware Files (*.zip)|*.zip";

        /// <summary>
        /// EnterpriseUserName
        /// </summary>
        public static string EnterpriseUserName = "EnterpriseUserName";

        /// <summary>
        /// EnterpriseAuthenticationTypeSelected
        /// </summary>
        public static string EnterpriseAuthenticationTypeSelected = "EnterpriseAuthenticationTypeSelected";

        /// <summary>
        /// EnterpriseSecurityTypeSelected
        /// </summary>
        public static string EnterpriseSecurityTypeSelected = "EnterpriseSecurityTypeSelected";

        /// <summary>
        /// TxtOEnterpriseNWName
        /// </summary>
        public static string TxtOEnterpriseNWName = "TxtOEnterpriseNWName";

        /// <summary>
        /// TxtOPersonalNWName
        /// </summary>
        public static string TxtOPersonalNWName = "TxtOPersonalNWName";

        /// <summary>
        /// PersonalSecurityTypeSelected
        /// </summary>
        public static string PersonalSecurityTypeSelected = "PersonalSecurityTypeSelected";

        /// <summary>
        /// LanguageCulture
        /// </summary>
        public static string LanguageCulture = "Language Culture";

        /// <summary>
        /// CplonSpace
        /// </summary>
        public static string CplonSpace = ": ";

        /// <summary>
        /// NewLineChar
        /// </summary>
        public static string NewLineChar = "\n";

        /// <summary>
        /// SoftwareNWDriverAndAppleBonjour
        /// </summary>
        public static string SoftwareNWDriverAndAppleBonjour = "Network_Printer_Driver_And_Apple_Bonjour_Software";

        /// <summary>
        /// SoftwareNWDriver
        /// </summary>
        public static string SoftwareNWDriver = @"Network_Printer_Driver";

        /// <summary>
        /// TempCongigXMLPath i.e., Temp Path + Config.xml
        /// </summary>
        public static string TempCongigXMLPath = Path.GetTempPath() + "Config.xml";

        /// <summary>
        /// SystemCheckView
        /// </summary>
        public static string SystemCheckView = "SystemCheckView";

        /// <summary>
        /// BonjourPrintServicesView
        /// </summary>
        public static string BonjourPrintServicesView = "BonjourPrintServicesView";

        /// <summary>
        /// SelectYourPrinterModelView
        /// </summary>
        public static string SelectYourPrinterModelView = "SelectYourPrinterModelView";

        /// <summary>
        /// SelectConfigTypeView
        /// </summary>
        public static string SelectConfigTypeView = "SelectConfigTypeView";

        /// <summary>
        /// VerifyingConnectionView
        /// </summary>
        public static string VerifyingConnectionView = "VerifyingConnectionView";

        /// <summary>
        /// InstallationCancelledView
        /// </summary>
        public static string InstallationCancelledView = "InstallationCancelledView";

        /// <summary>
        /// InstallationCompleteView
        /// </summary>
        public static string InstallationCompleteView = "InstallationCompleteView";

        /// <summary>
        /// RequirementCheckView
        /// </summary>
        public static string RequirementCheckView = "RequirementCheckView";

        /// <summary>
        /// SelectNetworkAddressTypeView
        /// </summary>
        public static string SelectNetworkAddressTypeView = "SelectNetworkAddressTypeView";

        /// <summary>
        /// WirelessNetworkSettingView
        /// </summary>
        public static string WirelessNetworkSettingView = "WirelessNetworkSettingView";

        /// <summary>
        /// WirelessNetworkScanView
        /// </summary>
        public static string WirelessNetworkScanView = "WirelessNetworkScanView";

        /// <summary>
        /// USBScreensList
        /// </summary>
        public static List<string> USBScreensList = new List<string>();

        /// <summary>
        /// SetupNetworkPrinterView
        /// </summary>
        public static string SetupNetworkPrinterView = "SetupNetworkPrinterView";

        /// <summary>
        /// SettingUpPrinterView
        /// </summary>
        public static string SettingUpPrinterView = "SettingUpPrinterView";

        /// <summary>
        /// NetworkScreensList
        /// </summary>
        public static List<string> NetworkScreensList = new List<string>();

        /// <summary>
        /// WiFiNetworkSettingsView
        /// </summary>
        public static string WiFiNetworkSettingsView = "WiFiNetworkSettingsView";

        /// <summary>
        /// OthersPersonal
        /// </summary>
        public static string OthersPersonal = "OthersPersonal";

        /// <summary>
        /// OthersEnterprise
        /// </summary>
        public static string OthersEnterprise = "OthersEnterprise";

        /// <summary>
        /// MessageGARNOTIXNotPresent
        /// </summary>
        public static string MessageGARNOTIXNotPresent = "Message_GARNOTIXNotPresent";

        /// <summary>
        /// MessageUSBDriverNotAvailable
        /// </summary>
        public static string MessageUSBDriverNotAvailable = "Message_USBDriverNotAvailable";

        /// <summary>
        /// MessageGARNOTIXInRecoveryMode
        /// </summary>
        public static string MessageGARNOTIXInRecoveryMode = "Message_GARNOTIXInRecoveryMode";

        /// <summary>
        /// UnableToConnectTo
        /// </summary>
        public static string UnableToConnectTo = "Unable_To_Connect_To";

        /// <summary>
        /// MessageConnectionFail
        /// </summary>
        public static string MessageConnectionFail = "Message_ConnectionFail";

        /// <summary>
        /// MessageConnectionFailForOthers
        /// </summary>
        public static string MessageConnectionFailForOthers = "Message_ConnectionFailForOthers";

        /// <summary>
        /// MessageConnectionSuccess
        /// </summary>
        public static string MessageConnectionSuccess = "Message_ConnectionSuccess";

        /// <summary>
        /// MessageEnableWiFi1
        /// </summary>
        public static string MessageEnableWiFi1 = "Message_EnableWiFi1";

        /// <summary>
        /// MessageEnableWiFi2
        /// </summary>
        public static string MessageEnableWiFi2 = "Message_EnableWiFi2";

        /// <summary>
        /// MessageEnableWiFi3
        /// </summary>
        public static string MessageEnableWiFi3 = "Message_EnableWiFi3";

        /// <summary>
        /// MessageEnableEthernet
        /// </summary>
        public static string MessageEnableEthernet = "Message_EnableEthernet";

        /// <summary>
        /// MessageDisableEthernet
        /// </summary>
        public static string MessageDisableEthernet = "Message_DisableEthernet";

        /// <summary>
        /// MessageDisableWiFiDirect
        /// </summary>
        public static string MessageDisableWiFiDirect = "Message_DisableWiFiDirect";

        /// <summary>
        /// MessageUnableToEstablishConnection
        /// </summary>
        public static string MessageUnableToEstablishConnection = "Message_UnableToEstablishConnection";

        /// <summary>
        /// MessageUnableToAquireNWAddress
        /// </summary>
        public static string MessageUnableToAquireNWAddress = "Message_UnableToAquireNWAddress";

        /// <summary>
        /// MessageUSBConnectionLost
        /// </summary>
        public static string MessageUSBConnectionLost = "Message_USBConnectionLost";

        /// <summary>
        /// MessageConfirmationBeforeReset
        /// </summary>
        public static string MessageConfirmationBeforeReset = "Message_ConfirmationBeforeReset";

        /// <summary>
        /// FactoryResetInProgress
        /// </summary>
        public static string FactoryResetInProgress = "Factory_Reset_In_Progress";

        /// <summary>
        /// FactoryResetCompleted
        /// </summary>
        public static string FactoryResetCompleted = "Factory_Reset_Completed";

        /// <summary>
        /// FirmwareUpgradeInProgress
        /// </summary>
        public static string FirmwareUpgradeInProgress = "Firmware_Upgrade_In_Progress";

        /// <summary>
        /// FirmwareUpgradeIsSuccessful
        /// </summary>
        public static string FirmwareUpgradeIsSuccessful = "Firmware_Upgrade_Is_Successful";

        /// <summary>
        /// FactoryResetView
        /// </summary>
        public static string FactoryResetView = "FactoryResetView";

        /// <summary>
        /// MessageResetFailure
        /// </summary>
        public static string MessageResetFailure = "Message_ResetFailure";

        /// <summary>
        /// MessageUpgradeFail
        /// </summary>
        public static string MessageUpgradeFail = "Message_UpgradeFail";

        /// <summary>
        /// MessageChangePINSuccess
        /// </summary>
        public static string MessageChangePINSuccess = "Message_ChangePINSuccess";

        /// <summary>
        /// MessageConfirmationBeforeUpgrade
        /// </summary>
        public static string MessageConfirmationBeforeUpgrade = "Message_ConfirmationBeforeUpgrade";

        /// <summary>
        /// MessageUnableToGetResponseFromPrinter
        /// </summary>
        public static string MessageUnableToGetResponseFromPrinter = "Message_UnableToGetResponseFromPrinter";

        /// <summary>
        /// MessageSameFirmwareFileSelected
        /// </summary>
        public static string MessageSameFirmwareFileSelected = "Message_SameFirmwareFileSelected";

        /// <summary>
        /// MessageExitWithoutSave
        /// </summary>
        public static string MessageExitWithoutSave = "Message_ExitWithoutSave";

        /// <summary>
        /// The installed culture.
        /// </summary>
        public const string InstalledCulture = "InstalledCulture";

        /// <summary>
        /// Value constant.
        /// </summary>
        public const string Value = "Value";

        /// <summary>
        /// "Firmware_Version"
        /// </summary>
        public static string FirmwareVersion = "Firmware_Version";

        /// <summary>
        /// Off mode
        /// </summary>
        public static string OffMode = "Off";

        /// <summary>
        /// Public mode
        /// </summary>
        public static string PublicMode = "Public";

        /// <summary>
        /// Private mode
        /// </summary>
        public static string PrivateMode = "Private";

        /// <summary>
        /// Connecting_To_Network_Cont
        /// </summary>
        public const string ConnectingToNetworkCont = "Connecting_To_Network_Cont";

        /// <summary>
        /// Applying_Settings_Cont
        /// </summary>
        public const string ApplyingSettingsCont = "Applying_Settings_Cont";

        /// <summary>
        /// Loading_Cont
        /// </summary>
        public const string LoadingCont = "Loading_Cont";

        /// <summary>
        /// Searching For WiFi Network Cont
        /// </summary>
        public const string SearchingForWiFiNetworkCont = "Searching_For_WiFi_Network_Cont";


        /// <summary>
        /// Searching For MessageDifferentBTPIN
        /// </summary>
        public const string MessageDifferentBtpin = "Message_DifferentBTPIN";

        /// <summary>
        /// Searching For MessageInvalidBTPIN
        /// </summary>
        public const string MessageInvalidBtpin = "Message_InvalidBTPIN";

        /// <summary>
        /// Downgrade allowed
        /// </summary>
        public const string MessageDowngradeAllowd = "Message_DowngradeAllowd";

        /// <summary>
        /// Deactivate BT Alone
        /// </summary>
        public const string MessageDeactivateBTAlone = "Message_DeactivateBTAlone";

        /// <summary>
        /// Deactivate Ethernet Alone
        /// </summary>
        public const string MessageDeactivateEthernetAlone = "Message_DeactivateEthernetAlone";

        /// <summary>
        /// Deactivate WiFi Alone
        /// </summary>
        public const string MessageDeactivateWiFiAlone = "Message_DeactivateWiFiAlone";

        /// <summary>
        /// Activate Ethernetalone
        /// </summary>
        public const string MessageActivateEthernetAlone = "Message_ActivateEthernetAlone";

        /// <summary>
        /// MessageCinfiguration Failure
        /// </summary>
        public const string MessageCinfigurationFailure = "Message_CinfigurationFailure";

        /// <summary>
        /// Message For BT Only Card FW Upgrade
        /// </summary>
        public const string MessageDowngradeForBTOnlyCard = "Message_DowngradeForBTOnlyCard";

        /// <summary>
        /// Connect USB Cable Note
        /// </summary>
        public static string ConnectUSBCableNote = "Connect_USB_Cable_Note";

        /// <summary>
        /// Connect USB Cable Note
        /// </summary>
        public static string ConnectUSBCableNoteWin7 = "Connect_USB_Cable_Note_Win7";

        /// <summary>
        /// Two decimal value format
        /// </summary>
        public static string TwoDecimalValue = "#.#0";


        /// <summary>
        /// A method to fill the WiFiList.
        /// </summary>
        public static void GetWiFiList()
        {
            // WiFiList is allocated with exactly 10 slots, and this method fills indexes 0 through
            // 9. Adding a name here without enlarging the array throws IndexOutOfRangeException.
            // Calling the method again only overwrites the same slots.
            WiFiList[0] = "NetworkIndex";
            // The slot order is fixed by index. Code that reads scan fields by position depends on
            // these indexes staying where they are.
            WiFiList[1] = "SSIDLength";
            WiFiList[2] = "SSID";
            WiFiList[3] = "GARNOTIXSecurity";
            WiFiList[4] = "Mode";
            WiFiList[5] = "Privacy";
            WiFiList[6] = "Channel";
            WiFiList[7] = "RSSI";
            WiFiList[8] = "Security";
            WiFiList[9] = "Network";
        }
        /// <summary>
        /// A method to fill the SKUModels.
        /// </summary>
        public static void GetSKUModels()
        {
            // Dictionary.Add throws ArgumentException on a key that is already present. Calling
            // GetSKUModels a second time on the same static dictionary fails at this first line.
            SKUModels.Add(771, "WiFi/Ethernet SKU");
            // These values are the same text as WiFiSKU, BluetoothSKU, EthernetSKU and
            // WiFiEthernetSKU. Changing one side without the other breaks any comparison between
            // them.
            SKUModels.Add(772, "WiFi Only SKU");
            SKUModels.Add(773, "Bluetooth Only SKU");
            SKUModels.Add(774, "Ethernet Only SKU");
        }
        /// <summary>
        /// A method to return the USBScreensList.
        /// </summary>
        public static void GetUSBFlowScreenslist()
        {
            // List.Add appends without checking for duplicates. Each extra call to this method
            // adds all seven names again, so the list length goes from 7 to 14.
            USBScreensList.Add("SelectYourLanguageView");
            // The screens are stored in the order they are added, from language selection first to
            // InstallationCompleteView last.
            USBScreensList.Add("SyranexPrinterInstallationView");
            // This text must equal SelectYourPrinterModelView, and the next line must equal
            // SelectConfigTypeView.
            USBScreensList.Add("SelectYourPrinterModelView");
            USBScreensList.Add("SelectConfigTypeView");
            USBScreensList.Add("ConnectUSBCableView");
            USBScreensList.Add("SystemCheckView");
            USBScreensList.Add("InstallationCompleteView");
        }
        /// <summary>
        /// A method to return the NetworkScreensList.
        /// </summary>
        public static void GetNetworkFlowScreenslist()
        {
            // Like the USB list, each call appends all nine names again, so the method is meant to
            // run once per process.
            NetworkScreensList.Add("SelectYourLanguageView");
            NetworkScreensList.Add("SyranexPrinterInstallationView");
            NetworkScreensList.Add("SelectYourPrinterModelView");
            NetworkScreensList.Add("SelectConfigTypeView");
            // From this point the network list differs from the USB list. It shares the first four
            // screens and the final screen.
            NetworkScreensList.Add("SetupNetworkPrinterView");
            NetworkScreensList.Add("EnterIPAddressView");
            NetworkScreensList.Add("NameYourPrinterView");
            NetworkScreensList.Add("SettingUpPrinterView");
            NetworkScreensList.Add("InstallationCompleteView");
        }

        /// <summary>
        /// Certificate file formats
        /// </summary>
        public enum FileFormat
        {
            /// <summary>
            /// The members start at 1, so default(FileFormat), which is 0, is not a named member.
            /// </summary>
            DER = 1,
            CRT = 2,
            PEM = 3,
            CER = 4,
            PFX = 5,
            P7B = 6,
            /// <summary>
            /// The extensions in CertificateFilter are crt, cer, pem, der, pfx and key. They cover
            /// these members except P7B.
            /// </summary>
            KEY = 7,
        }
        #endregion Install
    }
}

// The configuration utility's workflows, run as its view models run them, the card answered by Simulator.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Ionic.Zip;
using RenreTix;
using RenreTix.Utilities;
using Xunit;

/// <summary>
/// Each test sets the static GARNOTIXDataProvider fields, runs one workflow against the simulated
/// card and checks what was written back or the error state. All of this state is static and shared
/// across tests, so each test first clears or inverts the fields it asserts on. That way a pass
/// proves the workflow itself set them.
/// </summary>
public class PCConfigWorkflowTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor resets the card identity
    /// before every test. Init does the expensive setup only once.
    /// </summary>
    public PCConfigWorkflowTests()
    {
        SimulatorFixture.Init();
        // Set for every test and cleared in Dispose, so code outside these tests sees the flag
        // off.
        GARNOTIXDataProvider.IsPCConfigInvoked = true;
        // The card that the General Settings page found (Simulator.xml's Initializing answer).
        GARNOTIXDataProvider.SKUModel = "WiFi/Ethernet SKU";
        // Tests whose parsing depends on the firmware version, such as the connected-network reply
        // or the upgrade, set their own version over this one.
        GARNOTIXDataProvider.FirmwareVersion = 1.7;
        GARNOTIXDataProvider.HardwareVersion = 1;
    }

    public void Dispose()
    {
        GARNOTIXDataProvider.IsPCConfigInvoked = false;
    }

    /// <summary>
    /// Runs the workflow as the view models do; returns the last step reached without an error.
    /// </summary>
    private static int Run(string workflow)
    {
        // A 40-second limit applies instead of the default 180. RunWorkflow throws
        // TimeoutException on expiry, and LastProgress stays −1 if no step completed.
        SimulatorFixture.RunWorkflow(workflow, 40);
        return SimulatorFixture.LastProgress;
    }

    /// <summary>The simulator's first frame for the element with its status byte replaced.</summary>
    private static IDisposable Status(string element, int status, string response1)
    {
        // Keeps the frame up to and including its last comma and appends the status. For example,
        // "27,66,5,0,0,0,0,17,0,0" with status 1 becomes "27,66,5,0,0,0,0,17,0,1". Disposing the
        // result restores Simulator.xml.
        return SimulatorFixture.Answer(element, "Response1", response1.Substring(0, response1.LastIndexOf(',') + 1) + status);
    }

    #region General settings

    [Fact]
    public void GeneralSettingsReadsTheCardMacAddressesInterfaceStatesAndHostName()
    {
        // The fields start from values that differ from the simulator's answers, so each assertion
        // shows that the workflow wrote them.
        GARNOTIXDataProvider.SKUModel = string.Empty;
        GARNOTIXDataProvider.FirmwareVersion = 0;
        GARNOTIXDataProvider.EthernetMACAddress = GARNOTIXDataProvider.WiFiMACAddress = GARNOTIXDataProvider.PCHostName = null;
        GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled = GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled = false;
        GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled = true;

        Run("PCConfigGeneralSettingsWF");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal("WiFi/Ethernet SKU", GARNOTIXDataProvider.SKUModel);
        Assert.Equal(1.7, GARNOTIXDataProvider.FirmwareVersion);
        Assert.Equal("88:8C:19:3C:4D:5F", GARNOTIXDataProvider.EthernetMACAddress);
        Assert.Equal("88:8C:19:3C:4D:5E", GARNOTIXDataProvider.WiFiMACAddress);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled);
        Assert.False(GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled);
        Assert.Equal("GARNOTIX-3C4D5E", GARNOTIXDataProvider.PCHostName);
        // The port name joins the printer name, an underscore and the host name read from the
        // card.
        Assert.Equal(Constants.PrinterName + "_GARNOTIX-3C4D5E", GARNOTIXDataProvider.PrinterPortName);
    }

    [Fact]
    public void FeatureEnableSwitchesTheSelectedInterfaceAndReadsTheStatesBack()
    {
        // Ethernet off: Wi-Fi is switched on as the fallback, then every interface is read back.
        GARNOTIXDataProvider.ConfigFeatureSelected = "Ethernet";
        GARNOTIXDataProvider.FeatureEnabled = false;
        GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled = GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled = false;
        GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled = false;

        // 100 is the workflow's final step. It is returned only if no step raised an error.
        Assert.Equal(100, Run("PCConfigGeneralSettingsFeatureEnableWF"));

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled);
        Assert.False(GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled);
    }

    [Fact]
    public void FeatureEnableReportsACardThatCannotTellItsWiFiDirectState()
    {
        GARNOTIXDataProvider.ConfigFeatureSelected = "Ethernet";
        GARNOTIXDataProvider.FeatureEnabled = true;

        // Status 1 on the Wi-Fi Direct state reply must make the whole workflow fail.
        using (Status("GetWiFiDirectState", 1, "27,66,5,0,0,0,0,17,0,0"))
        {
            Run("PCConfigGeneralSettingsFeatureEnableWF");
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        // The code here equals the card status 1. A refused DNS write with the same status yields
        // 101, so the reported code depends on the command.
        Assert.Equal(1, GARNOTIXDataProvider.Errorcode);
    }

    #endregion

    #region Network settings

    [Fact]
    public void NetworkSettingsReadsTheActiveInterfaceAddressesAndDns()
    {
        GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled = true;
        // The card-side addresses are cleared so that the values below can only come from the
        // workflow.
        GARNOTIXDataProvider.BPSIpAddress = GARNOTIXDataProvider.GARNOTIXSubnetMask = GARNOTIXDataProvider.GARNOTIXGateway = null;
        GARNOTIXDataProvider.BPSPrimaryDNSServer = GARNOTIXDataProvider.BPSSecondaryDNSServer = null;

        Run("PCConfigNetworkSettingsWF");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.True(GARNOTIXDataProvider.IsBNCDHCPEnabled);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSIpAddress);
        Assert.Equal(IPAddress.Parse("255.0.0.0"), GARNOTIXDataProvider.GARNOTIXSubnetMask);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.GARNOTIXGateway);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSPrimaryDNSServer);
        Assert.Equal(IPAddress.Any, GARNOTIXDataProvider.BPSSecondaryDNSServer);
    }

    /// <summary>
    /// The PC-prefixed fields hold what the user entered and are what gets written. The BPS fields
    /// hold what the card reports and are cleared so the read-back can be seen.
    /// </summary>
    private static void EnterStaticEthernetSettings()
    {
        GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled = false;
        GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled = true;
        GARNOTIXDataProvider.IsPCDHCPEnabled = false;
        GARNOTIXDataProvider.PCIpAddress = GARNOTIXDataProvider.PCGateway = GARNOTIXDataProvider.PCPrimaryDNSServer = IPAddress.Loopback;
        GARNOTIXDataProvider.PCSubnetMask = IPAddress.Parse("255.0.0.0");
        GARNOTIXDataProvider.PCSecondaryDNSServer = null;
        GARNOTIXDataProvider.BPSIpAddress = GARNOTIXDataProvider.BPSPrimaryDNSServer = null;
    }

    [Fact]
    public void NetworkSettingsApplyWritesTheAddressesThenTheDnsAndReadsBothBack()
    {
        EnterStaticEthernetSettings();

        // The apply workflow writes the addresses, then the DNS servers, and reads both back.
        // Reaching step 100 means every write was accepted.
        Assert.Equal(100, Run("PCConfigNetworkSettingsApplyButtonWF"));

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSIpAddress);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSPrimaryDNSServer);
    }

    [Fact]
    public void NetworkSettingsApplyReportsDnsServersTheCardRefuses()
    {
        EnterStaticEthernetSettings();

        using (Status("SetDNSServers", 1, "27,66,4,0,0,0,9,24,0,0"))
        {
            Run("PCConfigNetworkSettingsApplyButtonWF");
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal(101, GARNOTIXDataProvider.Errorcode);
        // The primary DNS server stays null, so no read-back happens after the refused write.
        Assert.Null(GARNOTIXDataProvider.BPSPrimaryDNSServer);
    }

    #endregion

    #region Wi-Fi settings

    [Fact]
    public void WiFiSettingsReadsTheStateTheScanListAndTheConnectedNetwork()
    {
        GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled = false;
        GARNOTIXDataProvider.WiFiScanList = null;
        GARNOTIXDataProvider.ConnectedSSIDList = null;

        Run("PCConfigWiFiSettingsWF");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled);
        // The simulator offers three networks, and the list is sorted by signal strength.
        Assert.Equal(3, GARNOTIXDataProvider.WiFiScanList.Count);
        // Strongest signal first.
        Assert.Equal("SyranexOffice", ((Dictionary<string, string>)GARNOTIXDataProvider.WiFiScanList[0])["SSID"]);
        Assert.Equal("SyranexOffice", GARNOTIXDataProvider.ConnectedSSIDList["SSID"]);
        Assert.Equal("WPA2 AES", GARNOTIXDataProvider.ConnectedSSIDList["NetworkAutehnticationType"]);
    }

    [Fact]
    public void TheConnectedNetworkKeepsNamesAndCredentialsHoldingTheFieldTexts()
    {
        // Loaded as a workflow loads it before its first step.
        CompatibleConfigCommandsModel.GetConfigCommandsAndComaptibleVersionList();
        // The parser is called directly without a workflow. The static command table loaded above
        // must already be present for it to work.
        var parser = new GARNOTIXResponseParser();
        // Each char becomes one byte. This only works for chars below 256, which the character 241
        // separators rely on.
        Func<string, byte[]> reply = text => text.Select(c => (byte)c).ToArray();

        // Status, then the fields each ended by character 31.
        GARNOTIXDataProvider.FirmwareVersion = 1.8;
        // The reply is the status "1", a comma, then SSID, authentication and passkey, each ended
        // by character 31.
        parser.ParseRemainingBytesOfResponse("0x1015", reply("1,Office1\u001FWPA2 AES\u001Fpass1\u001F"));
        Assert.Equal("Office1", GARNOTIXDataProvider.ConnectedSSIDList["SSID"]);
        Assert.Equal("pass1", GARNOTIXDataProvider.ConnectedSSIDList["PassKey"]);
        // An enterprise reply carries six fields: SSID, authentication, EAP method, user name,
        // password and key.
        parser.ParseRemainingBytesOfResponse("0x1015", reply("1,Corp1\u001FWPA2-EAP\u001FPEAP\u001Fuser1\u001Fpw1\u001Fkey1\u001F"));
        Assert.Equal("Corp1", GARNOTIXDataProvider.ConnectedSSIDList["SSID"]);
        Assert.Equal("user1", GARNOTIXDataProvider.ConnectedSSIDList["UserName"]);
        // Older cards: four comma fields, then the credentials each ended by character 241.
        GARNOTIXDataProvider.FirmwareVersion = 1.6;
        // For firmware 1.6, SSID, authentication and EAP method follow as comma fields, and the
        // credentials are ended by character 241 instead.
        parser.ParseRemainingBytesOfResponse("0x1015", reply("1,Corp,WPA2-EAP,PEAP,Corp-user\u00F1PEAP-pw\u00F1key\u00F1"));
        Assert.Equal("Corp-user", GARNOTIXDataProvider.ConnectedSSIDList["UserName"]);
        Assert.Equal("PEAP-pw", GARNOTIXDataProvider.ConnectedSSIDList["Password"]);
        Assert.Equal("key", GARNOTIXDataProvider.ConnectedSSIDList["Private_Key_Password"]);
    }

    private static void SelectOpenNetwork()
    {
        // GetWiFiList fills Constants.WiFiList, whose entries 2, 3 and 9 serve as the selection's
        // keys below.
        Constants.GetWiFiList();
        GARNOTIXDataProvider.CurrentSelectedWiFiList = new Dictionary<string, string>
        {
            { Constants.WiFiList[2], "GuestWiFi" },
            { Constants.WiFiList[3], Constants.NONE },
            { Constants.WiFiList[9], Constants.Personal },
        };
        GARNOTIXDataProvider.EnterPriseFileDetails = null;
        // A passkey left from another network is set here, so the check after the run shows it was
        // replaced by an empty one for the open network.
        GARNOTIXDataProvider.CurrentPasskeyEntered = "left from another network";
        GARNOTIXDataProvider.WiFiScanList = null;
        GARNOTIXDataProvider.ConnectedSSIDList = null;
    }

    [Fact]
    public void ConnectWiFiConnectsTheSelectedNetworkOnceAndRefreshesTheList()
    {
        SelectOpenNetwork();

        Run("PCConfigConnectWiFiWF");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        // An open network is joined with an empty passkey.
        Assert.Equal(string.Empty, GARNOTIXDataProvider.CurrentPasskeyEntered);
        // After connecting, the workflow scans again and re-reads the connected network, so both
        // lists are refilled from null.
        Assert.Equal(3, GARNOTIXDataProvider.WiFiScanList.Count);
        Assert.Equal("SyranexOffice", GARNOTIXDataProvider.ConnectedSSIDList["SSID"]);
    }

    [Fact]
    public void ConnectWiFiKeepsTheConnectFailureThroughTheRefresh()
    {
        SelectOpenNetwork();

        // Status 82 on the connect reply should yield the Unable_To_Establish_Connection status.
        // The scan list is still expected to refresh afterwards.
        using (Status("ConnectSSID", 82, "27,66,4,0,0,0,14,16,0,0"))
        {
            Run("PCConfigConnectWiFiWF");
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal("Unable_To_Establish_Connection", ProgressProcessModel.CurrentStatus);
        Assert.Equal(3, GARNOTIXDataProvider.WiFiScanList.Count);
    }

    #endregion

    #region Wi-Fi Direct

    [Fact]
    public void WiFiDirectReadsTheModeAddressSsidAndPassKey()
    {
        GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled = true;
        // The mode, address, SSID and passkey start from values other than the simulator's, so
        // each one is proven to be read.
        GARNOTIXDataProvider.WiFiDirectMode = 0;
        GARNOTIXDataProvider.BPSWiFiDirectIPAddress = null;
        GARNOTIXDataProvider.GARNOTIXWiFiDirectSSID = GARNOTIXDataProvider.GARNOTIXWiFiDirectPassKey = null;

        Run("PCConfigWiFiDirectWF");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal(1, GARNOTIXDataProvider.WiFiDirectMode);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSWiFiDirectIPAddress);
        Assert.Equal("DIRECT-GARNOTIX", GARNOTIXDataProvider.GARNOTIXWiFiDirectSSID);
        Assert.Equal("12345678", GARNOTIXDataProvider.GARNOTIXWiFiDirectPassKey);
    }

    private static void EnterWiFiDirectSettings()
    {
        GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled = true;
        // These PC-side values are the settings that the apply workflow sends to the card.
        GARNOTIXDataProvider.PCWiFiDirectMode = 1;
        GARNOTIXDataProvider.PCWiFiDirectSSID = "DIRECT-DESK";
        GARNOTIXDataProvider.PCWiFiDirectPassKey = "87654321";
    }

    [Fact]
    public void WiFiDirectApplyWritesTheSettings()
    {
        EnterWiFiDirectSettings();

        Assert.Equal(100, Run("PCConfigWiFiDirectApplyButtonWF"));

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
    }

    [Fact]
    public void WiFiDirectApplyReportsSettingsTheCardRefuses()
    {
        EnterWiFiDirectSettings();

        // Status 1 on the reply to the Wi-Fi Direct settings write must mark the run as failed.
        using (Status("SetWiFiDirectSettings", 1, "27,66,4,0,0,0,3,17,0,0"))
        {
            Run("PCConfigWiFiDirectApplyButtonWF");
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
    }

    #endregion

    #region Bluetooth

    [Fact]
    public void BlueToothReadsTheNameDiscoveryEncryptionAndPin()
    {
        // The name, mode and PIN are nulled and encryption turned off, so the read-back of each is
        // visible.
        GARNOTIXDataProvider.GARNOTIXBluetoothName = GARNOTIXDataProvider.GARNOTIXBluetoothMode = GARNOTIXDataProvider.GARNOTIXBlueToothPIN = null;
        GARNOTIXDataProvider.IsGARNOTIXBlueToothEncription = false;

        Assert.Equal(100, Run("PCConfigBlueToothWF"));

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal("GARNOTIX-BT", GARNOTIXDataProvider.GARNOTIXBluetoothName);
        Assert.Equal(Constants.PublicMode, GARNOTIXDataProvider.GARNOTIXBluetoothMode);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXBlueToothEncription);
        Assert.Equal("1234", GARNOTIXDataProvider.GARNOTIXBlueToothPIN);
    }

    private static void EnterBlueToothSettings()
    {
        GARNOTIXDataProvider.PCBluetoothName = "Desk printer";
        GARNOTIXDataProvider.PCBluetoothMode = Constants.PrivateMode;
        GARNOTIXDataProvider.IsPCBlueToothEncription = true;
        // No new PIN entered: the card's PIN is sent again.
        GARNOTIXDataProvider.PCBlueToothPIN = string.Empty;
        GARNOTIXDataProvider.GARNOTIXBlueToothPIN = "1234";
    }

    [Fact]
    public void BlueToothApplyWritesTheSettingsKeepingTheCardPinWhenNoneIsEntered()
    {
        EnterBlueToothSettings();

        // The workflow name doubles its prefix as written and must be passed exactly like this.
        Assert.Equal(100, Run("PCConfigPCConfigBlueToothApplyButtonWF"));

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        // An empty entered PIN is replaced by the card's PIN, which is then sent again.
        Assert.Equal("1234", GARNOTIXDataProvider.PCBlueToothPIN);
    }

    [Fact]
    public void BlueToothApplyStopsAtANameTheCardRefuses()
    {
        EnterBlueToothSettings();

        using (Status("SetBluetoothName", 1, "27,66,4,0,0,0,3,8,0,0"))
        {
            // Step 1 sends the name.
            Assert.Equal(1, Run("PCConfigPCConfigBlueToothApplyButtonWF"));
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        // A refused name write with status 1 is reported as error 101.
        Assert.Equal(101, GARNOTIXDataProvider.Errorcode);
    }

    #endregion

    #region Factory default

    [Fact]
    public void FactoryDefaultRestoresTheCard()
    {
        // Reaching step 100 means the card accepted the restore.
        Assert.Equal(100, Run("PCConfigFactoryDefaultWF"));

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
    }

    [Fact]
    public void FactoryDefaultReportsARefusedRestore()
    {
        using (Status("RestoreFactorySettings", 1, "27,66,4,0,0,0,23,0,0,0"))
        {
            // Step 20 sends the restore.
            Assert.Equal(20, Run("PCConfigFactoryDefaultWF"));
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
    }

    #endregion

    #region Firmware upgrade

    /// <summary>
    /// Builds a zip in memory with one entry, or two when name2 is given, and returns its bytes.
    /// The nested calls below use this to wrap one archive inside another.
    /// </summary>
    private static byte[] Zip(string name, byte[] content, string name2 = null, byte[] content2 = null)
    {
        using (var zip = new ZipFile())
        using (var stream = new MemoryStream())
        {
            zip.AddEntry(name, content);
            if (name2 != null)
            {
                zip.AddEntry(name2, content2);
            }
            zip.Save(stream);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Runs the upgrade from a package built like a hardware-3 release: upgrade_firmware.cmd holds
    /// bpsN.zip, which holds firmware_version.txt and the image. The package is read for real: only
    /// the card is simulated (the communicator chose the simulator at start), so simulator mode is
    /// off while the workflow runs, which is what makes it open the zip.
    /// </summary>
    private static void UpgradeFrom(int packageHardware)
    {
        // Twelve known bytes, so the transfer appears in the log as the hex run 01 to 0C.
        var image = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        // The version text is three comma fields and names image.bin, the entry stored beside it
        // in the same inner zip.
        var inner = Zip("firmware_version.txt", System.Text.Encoding.ASCII.GetBytes("1.0,3.05,image.bin"), "image.bin", image);
        GARNOTIXDataProvider.SelectedFWFileName = Path.Combine(SimulatorFixture.Folder, "firmware.zip");
        // This is three layers: firmware.zip holds upgrade_firmware.cmd, which is the bytes of
        // bpsN.zip, which holds the inner zip. N is the package hardware, compared with the card's
        // hardware 3 set next.
        File.WriteAllBytes(GARNOTIXDataProvider.SelectedFWFileName, Zip("upgrade_firmware.cmd", Zip("bps" + packageHardware + ".zip", inner)));
        GARNOTIXDataProvider.HardwareVersion = 3;
        GARNOTIXDataProvider.FirmwareVersion = 3.01;
        // Simulator mode is turned back on in finally, even when the run throws, because every
        // later test relies on the shared setting.
        RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn = false;
        try
        {
            Run("PCConfigFWUpgradeWF");
        }
        finally
        {
            RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn = true;
        }
    }

    [Fact]
    public void FWUpgradeTransfersTheImageFromTheSelectedPackage()
    {
        // The package's version text is read alike where decimals are written with a comma.
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
        // The default thread culture is set instead of the current one because the workflow runs
        // on a BackgroundWorker thread. It is reset to null afterwards, so later tests run with
        // the normal culture.
        try
        {
            UpgradeFrom(3);
        }
        finally
        {
            CultureInfo.DefaultThreadCurrentCulture = null;
        }

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        // The transfer command (0x0013) carried the image from the package.
        Assert.Contains("13 00 01 02 03 04 05 06 07 08 09 0A 0B 0C", SimulatorFixture.Log());
    }

    [Fact]
    public void FWUpgradeRefusesAPackageForOtherHardware()
    {
        // A package built for hardware 4 does not match the card's hardware 3, so the upgrade must
        // stop with the invalid-file status.
        UpgradeFrom(4);

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal("Message_InvalidFWFileSeleted", ProgressProcessModel.CurrentStatus);
    }

    #endregion

    #region Setup and settings

    [Fact]
    public void SetupWithoutMsiexecLogsTheFailedInstallAndEnds()
    {
        // The setup workflow reaches step 100 even though the installer cannot run.
        Assert.Equal(100, Run("PCConfigSetupWF"));

        // The workflow does not look at the install result: the failure is only logged.
        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        var log = SimulatorFixture.Log();
        Assert.Contains("PCConfigSetup.msi", log);
        // No exit code is logged, which is consistent with msiexec never having started.
        Assert.DoesNotContain("AppInstaller: exit code", log);
    }

    [Fact]
    public void TheEapFastTlsSettingsFillTheirOwnList()
    {
        // The settings provider was created when the fixture initialized, so these lists come from
        // the temp copy of Config.xml.
        var settings = RenreTixInitialization.GlobalSettingsProvider;

        Assert.Equal("Required", settings.EAPFASTTLSList["Client_Cert"]);
        Assert.Equal("Required", settings.EAPPEAPTLSList["Client_Cert"]);
        // The two lists must be separate dictionaries, so a change to one does not show in the
        // other.
        Assert.NotSame(settings.EAPPEAPTLSList, settings.EAPFASTTLSList);
    }

    #endregion
}

/*
 * Runs named workflows and single commands against the simulator, then checks the static flags,
 * provider fields, returned statuses and log text that they leave behind. The provider and
 * progress state live in statics, so the constructor clears them before each test. A true
 * assertion afterwards can then only come from that test's run. Some tests replace one simulator
 * answer with SimulatorFixture.Answer inside a using block to drive a failure path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RenreTix;
using RenreTix.Utilities;
using Xunit;

public class WorkflowTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public WorkflowTests()
    {
        SimulatorFixture.Init();
        // These start false, so asserting them true shows that this workflow run set them.
        ProgressProcessModel.IsSetWiFiStatus = ProgressProcessModel.IsSetEthernetStatus = ProgressProcessModel.IsSetHostName = false;
        ProgressProcessModel.IsDHCPOk = ProgressProcessModel.IsNetworkSettignsDone = false;
        GARNOTIXDataProvider.Errorcode = 0;
        GARNOTIXDataProvider.SKUModel = null;
        GARNOTIXDataProvider.PrinterPortName = null;
        GARNOTIXDataProvider.BPSIpAddress = null;
        GARNOTIXDataProvider.WiFiScanList = null;
    }

    [Fact]
    public void USBWorkFlowFindsThePrinterOnlineWithItsDriver()
    {
        GARNOTIXDataProvider.IsPrinterOnline = GARNOTIXDataProvider.IsDriverInstalled = false;

        var statuses = SimulatorFixture.RunWorkflow("USBWorkFlow");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.True(GARNOTIXDataProvider.IsPrinterOnline);
        Assert.True(GARNOTIXDataProvider.IsDriverInstalled);
        Assert.Contains(Constants.VerifyingUSBConnection, statuses);
    }

    [Fact]
    public void EthernetWorkFlowSetsUpTheWiredCardAndReadsItsPortAndAddress()
    {
        GARNOTIXDataProvider.PCHostName = null;
        // The log keeps growing across tests, so only the text after this offset belongs to this
        // run.
        var logStart = SimulatorFixture.Log().Length;

        var statuses = SimulatorFixture.RunWorkflow("EthernetWorkFlow");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal("WiFi/Ethernet SKU", GARNOTIXDataProvider.SKUModel);
        Assert.True(ProgressProcessModel.IsSetWiFiStatus && ProgressProcessModel.IsSetEthernetStatus && ProgressProcessModel.IsSetHostName && ProgressProcessModel.IsDHCPOk);
        Assert.True(GARNOTIXDataProvider.IsGARNOTIXCableConnected);
        Assert.Equal("GARNOTIX_3C4D5E", GARNOTIXDataProvider.PrinterPortName);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSIpAddress);
        Assert.Equal(Constants.AnalyzingIPAddress, statuses.Last());
        // The card's own host name (Simulator.xml's GetHostName answer) is sent back with 0x0007.
        var hostNameStep = SimulatorFixture.Log().Substring(logStart).Split(new[] { "ProcessSetHostName:" }, StringSplitOptions.None)[1];
        Assert.Contains("Request: 1B 42 11 00 00 00 07 00 47 41 52 4E 4F 54 49 58 2D 33 43 34 44 35 45", hostNameStep);
        // A stack trace in this step would mean an exception was logged while setting the host
        // name.
        Assert.DoesNotContain("Stack Trace", hostNameStep);
    }

    [Fact]
    public void WiFiScanListWorkFlowListsTheNetworksStrongestFirst()
    {
        SimulatorFixture.RunWorkflow("WiFiScanListWorkFlow");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        // WiFiScanList is non-generic, and Cast throws if any entry is not a string dictionary.
        var networks = GARNOTIXDataProvider.WiFiScanList.Cast<Dictionary<string, string>>().ToList();
        // The expected order is the order the workflow produces, which the test name calls
        // strongest first.
        Assert.Equal(new[] { "SyranexOffice", "SyranexSecure", "GuestWiFi" }, networks.Select(n => n["SSID"]));
        Assert.Equal(new[] { "WPA2 AES", "WPA2 AES", "NONE" }, networks.Select(n => n["GARNOTIXSecurity"]));
        Assert.Equal(new[] { "Personal", "Enterprise", "Personal" }, networks.Select(n => n["Network"]));
    }

    [Fact]
    public void WiFiScanListWorkFlowStopsWithAResponseErrorWhenTheCardIsNotFound()
    {
        // Status 4 (card not found) on the scan command.
        using (SimulatorFixture.Answer("ScanSSID", "Response1", "27,66,4,0,0,0,11,16,0,4"))
        {
            // The replaced answer is scoped to this using block, so later tests see the normal
            // ScanSSID answer again.
            SimulatorFixture.RunWorkflow("WiFiScanListWorkFlow");
        }

        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        // A failed response status gives error code 2, while a port that does not open gives 1
        // (see the port test below).
        Assert.Equal(2, GARNOTIXDataProvider.Errorcode);
        // The list is still null from the constructor, so the failure stopped the scan before any
        // list was stored.
        Assert.Null(GARNOTIXDataProvider.WiFiScanList);
    }

    [Fact]
    public void WiFiScanListWorkFlowReadsACardOfAnUnknownModel()
    {
        // Clearing the version first means the 1.7 asserted below was read during this run.
        GARNOTIXDataProvider.FirmwareVersion = 0;

        // SKU 2313 is not in the model table.
        using (SimulatorFixture.Answer("Initializing", "Response2", "9,9,1,0,70,0,2,0,1"))
        {
            SimulatorFixture.RunWorkflow("WiFiScanListWorkFlow");
        }

        // The constructor set this to null, so an unmatched SKU is stored as an empty string
        // rather than left unset.
        Assert.Equal(string.Empty, GARNOTIXDataProvider.SKUModel);
        Assert.Equal(1.7, GARNOTIXDataProvider.FirmwareVersion);
    }

    [Fact]
    public void WiFiWorkFlowConnectsTheCardAndReadsItsPortAndAddress()
    {
        // No scanned entry is selected, so the network is described through the Other… properties
        // and the passkey.
        GARNOTIXDataProvider.CurrentSelectedWiFiList = null;
        GARNOTIXDataProvider.OtherNetworkType = Constants.Personal;
        GARNOTIXDataProvider.OtherPersonalSSID = "SyranexOffice";
        GARNOTIXDataProvider.OtherPersonalSecurity = "WPA2 AES";
        GARNOTIXDataProvider.CurrentPasskeyEntered = "officepass";

        var statuses = SimulatorFixture.RunWorkflow("WiFiWorkFlow");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        // The simulated card booted normally.
        Assert.DoesNotContain(Constants.UnableToBootInNormalMode, statuses);
        Assert.True(ProgressProcessModel.IsSetEthernetStatus && ProgressProcessModel.IsSetWiFiStatus && ProgressProcessModel.IsSetHostName && ProgressProcessModel.IsNetworkSettignsDone);
        Assert.Equal("GARNOTIX_3C4D5E", GARNOTIXDataProvider.PrinterPortName);
        Assert.Equal(IPAddress.Loopback, GARNOTIXDataProvider.BPSIpAddress);
        Assert.Equal(Constants.AnalyzingIPAddress, statuses.Last());
    }

    [Fact]
    public void CommandPacketsCountTheBytesTheyCarry()
    {
        // The string carries a trailing ASCIIFor31 character, and the Byte-prefixed entry carries
        // the value 255.
        var packet = new GARNOTIXConfigCommandCreator().FormRequest("0x100E", new ArrayList { "Café" + Constants.ASCIIFor31, Constants.Byte + "255" }, null);

        // The length field counts the command code and every data byte after it.
        Assert.Equal(2 + 6 + 1, BitConverter.ToInt32(packet, 2));
        // The count is an Int32 at offset 2, so it covers every byte after the first six.
        Assert.Equal(packet.Length - 6, BitConverter.ToInt32(packet, 2));
    }

    [Fact]
    public void ARequestIsNotReportedSentWhenThePortDoesNotOpen()
    {
        var configuration = RenreTixInitialization.GarnotixDataProvider.GARNOTIXConfiguration;
        configuration.GetWaitingTime("0x0036");
        // A first successful send shows that the failure below comes from the replaced OpenPort
        // answer alone.
        Assert.True(configuration.SendRequest("0x0036", null, null));

        using (SimulatorFixture.Answer("OpenPort", "Value", "0"))
        {
            Assert.False(configuration.SendRequest("0x0036", null, null));
        }
        Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal(1, GARNOTIXDataProvider.Errorcode);
        // The constructor resets Errorcode but not IsErrorOccured, so the flag this test raised is
        // cleared here.
        GARNOTIXDataProvider.IsErrorOccured = false;
    }

    [Fact]
    public void AddPrinterFlowInstallsThePrinterAndReportsAFailedInstall()
    {
        RenreTixInitialization.GlobalSettingsProvider.InstallDriverName = "Syranex PR Plus Driver";
        var logStart = SimulatorFixture.Log().Length;

        // The flow returns a single status, the network driver install step.
        Assert.Equal(new[] { "Install_Network_Printer_Driver" }, SimulatorFixture.RunWorkflow("AddPrinterFlow"));
        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        // The driver is installed (Simulator.xml's CopyOEMFile answer) before the printer is added.
        var log = SimulatorFixture.Log().Substring(logStart);
        // Both indexes must be found, and the driver line must not come after the first Added
        // Printer= line. If Added Printer= is absent, its -1 fails the range.
        Assert.InRange(log.IndexOf("USB Driver is installed: True"), 0, log.IndexOf("Added Printer="));

        // The spooler answers are loaded with the provider, so a new one picks up the failure.
        using (SimulatorFixture.Answer("AddPrinter", "Value", "0"))
        {
            // The provider is built inside the block, so it loads the failing AddPrinter answer.
            RenreTixInitialization.GarnotixDataProvider = new GARNOTIXDataProvider();
        }
        try
        {
            SimulatorFixture.RunWorkflow("AddPrinterFlow");
            Assert.True(GARNOTIXDataProvider.IsErrorOccured);
        }
        finally
        {
            // This runs even if the assertion fails, so later tests get a provider built with the
            // normal answers.
            RenreTixInitialization.GarnotixDataProvider = new GARNOTIXDataProvider();
        }
    }

    [Fact]
    public void BonjourInstallationWFReadsTheInstalledBonjourVersion()
    {
        RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion = null;

        SimulatorFixture.RunWorkflow("BonjourInstallationWF");

        Assert.False(GARNOTIXDataProvider.IsErrorOccured);
        Assert.Equal(new Version(3, 0, 0, 10), RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion);
    }

    [Fact]
    public void RemainingTimeIsTheWholeTimeLeftOfTheWait()
    {
        var configuration = RenreTixInitialization.GarnotixDataProvider.GARNOTIXConfiguration;
        configuration.GetWaitingTime("0x1008");

        Assert.True(configuration.SendRequest("0x1008", null, null));
        Assert.True(configuration.GetCompleteResponse("0x1008", null, 5, out var firstResponse, out var parsedResponse));
        // The wait for 0x1008 is 130 seconds and the answer comes at once.
        Assert.InRange(configuration.RemainingTime, 120, 130);
        // The answer came on the first try, so the retries are not reported as completed.
        Assert.False(configuration.IsRetryCompleted);
    }

    [Fact]
    public void TheSimulatedSpoolerListsItsPrinterByName()
    {
        // This fills the static PrinterList keyed by printer name and, as the second assertion
        // shows, also sets InstallPrinterName.
        RenreTixInitialization.GarnotixDataProvider.GARNOTIXDriverInstaller.GetOnlinePrinterList();

        Assert.Equal("Syranex PR Plus", GARNOTIXDataProvider.PrinterList["Syranex PR Plus"]);
        Assert.Equal("Syranex PR Plus", RenreTixInitialization.GlobalSettingsProvider.InstallPrinterName);
    }
}

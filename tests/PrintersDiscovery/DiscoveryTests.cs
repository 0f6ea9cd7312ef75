using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PrintEngine.Common;
using PrintersDiscovery;
using Xunit;
using PrintersType = PrintersDiscovery.DiscoveryConnector.PrintersType;
using Constants = PrintersDiscovery.Constants;

// Discovery through PrinterData.xml (copied beside the test assembly; under the test host the
// entry assembly is null, so the code's lookup falls back to its own assembly's folder) and the
// Bonjour stand-in, which reads the services file named by BONJOUR_SERVICES_FILE.
public class DiscoveryTests
{
    // The watcher keeps its state in statics and Mono's Dispatcher cannot stop it, so every test
    // sees the one services file, written before the first start.
    static readonly string ServicesFile = WriteServicesFile();

    static string WriteServicesFile()
    {
        var path = Path.Combine(Path.GetTempPath(), "DiscoveryTests.BonjourServices.xml");
        File.WriteAllText(path,
            "<Services>" +
            "<Service Name='Syranex PR Plus 1976' Type='_pdl-datastream._tcp' Domain='local.' Host='prplus-1976.local.' Port='9100'/>" +
            "<Service Name='Other Printer 2001' Type='_pdl-datastream._tcp' Domain='local.' Host='localhost' Port='9100'/>" +
            "</Services>");
        Environment.SetEnvironmentVariable("BONJOUR_SERVICES_FILE", path);
        return path;
    }

    // Discovery is asynchronous: the printers arrive on the watcher's dispatcher thread.
    static List<PrinterNameWithContext> WaitFor(Func<List<PrinterNameWithContext>> enumerate)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        var found = enumerate();
        while (found.Count == 0 && DateTime.UtcNow < deadline)
        {
            Thread.Sleep(50);
            found = enumerate();
        }
        return found;
    }

    static List<PrinterNameWithContext> StartAndEnumerate()
    {
        Assert.NotNull(ServicesFile);
        Assert.True(DiscoveryServiceMethodManager.StartPrinterDiscoveryServices(null));
        return WaitFor(() => DiscoveryConnector.EnumSyranexDirectPrintPrinters(PrintersType.OnlyNetwork));
    }

    [Fact]
    public void FindsTheNetworkPrinterThatPrinterDataKnowsWithItsHost()
    {
        var printer = Assert.Single(StartAndEnumerate());

        var info = (INetworkPrinterDiscoveryInfo)printer;
        Assert.Equal("prplus-1976.local.", info.HostName);
        Assert.Equal("Syranex PR Plus", info.DriverName);
        Assert.True(info.IsBonjour);
        Assert.Equal("Syranex PR Plus 1976", info.NetworkServicePortionOfPrinterName);
    }

    [Fact]
    public void AfterStopLaterCallsFindNothingInsteadOfThrowing()
    {
        Assert.NotEmpty(StartAndEnumerate());

        DiscoveryServiceMethodManager.StopPrinterDiscoveryServices();

        Assert.Empty(DiscoveryConnector.EnumSyranexDirectPrintPrinters(PrintersType.OnlyNetwork));
        DiscoveryServiceMethodManager.StartGettingPrinterEnumerationHints((context, provider) => { });
    }

    // A USB printer found with a port name but no port in its path, as WinUSB reports it.
    [Fact]
    public void CloneOfAUsbPrinterKeepsItsPacketModeAndPort()
    {
        var printer = Assert.Single(DiscoveryManager.CreateDirectPrintDataList(Constants.DIRECT_PRINT_PROVIDER_USB,
            new List<Dictionary<string, string>> { new Dictionary<string, string> {
                { Constants.PrinterName, "Syranex PR Plus" },
                { Constants.PrinterType, Constants.WinUSBPrinter },
                { Constants.DevicePath, @"\\?\usb#vid_1234&pid_5678#0001#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}" },
                { Constants.HostName, "" },
                { Constants.IPAddress, "" },
                { Constants.PortName, "3" } } }));
        Assert.True(printer.NeedsShortPacket);
        Assert.Equal("3", printer.USBPort);

        var clone = printer.Clone();
        Assert.True(clone.NeedsShortPacket);
        Assert.Equal("3", clone.USBPort);
    }

    // A service without StartupArguments is started with an empty default string. The first start
    // is run in a fresh AppDomain, since the watcher starts only once per domain.
    [Fact]
    public void WatcherStartsWithoutDefaultArguments()
    {
        Assert.NotNull(ServicesFile);
        var domain = AppDomain.CreateDomain("WatcherStartsWithoutDefaultArguments", null, AppDomain.CurrentDomain.SetupInformation);
        domain.DoCallBack(StartWithoutDefaultArguments);
        Assert.Equal(1, domain.GetData("found"));
    }

    static void StartWithoutDefaultArguments()
    {
        BonjourDeviceWatcher.StartPrinterDiscoveryService(string.Empty);
        AppDomain.CurrentDomain.SetData("found", WaitFor(BonjourDeviceWatcher.EnumerateDiscoveredPrinters).Count);
    }
}

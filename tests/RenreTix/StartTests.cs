/*
 * Checks that after SimulatorFixture.Init the global settings hold the values the tests expect,
 * then sends command 0x0036 through the shared configuration object and expects the simulator to
 * accept it and answer it in full. GARNOTIXDataProvider exposes its state as statics, so the port
 * name is read from the type itself.
 */
using System.Net;
using RenreTix;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartReadsTheSettingsAndACardCommandIsAnsweredByTheSimulator()
    {
        SimulatorFixture.Init();
        var settings = RenreTixInitialization.GlobalSettingsProvider;
        Assert.True(settings.IsSimulatorModeOn);
        Assert.Equal("en-US", settings.LanguagesCultureInfo["English"]);
        Assert.Equal("Network card not found", settings.ResponseCodes["4"]);
        Assert.Contains("WPA2 AES", settings.PersonalNetworkSecurityList);
        Assert.Equal("EAP-TLS", settings.EnterpriseAuthenticationTypesList[0]);
        Assert.Equal("Optional", settings.EAPTTLSPAPList["CA_Cert"]);
        Assert.Equal(new[] { "Syranex PR Plus", "Syranex PR Plus Driver", "SyranexPRPlus.inf", "True", "True" }, settings.PrintersData[0]);
        Assert.Equal(IPAddress.Loopback, settings.WiFiDirectIPAddress);

        var configuration = RenreTixInitialization.GarnotixDataProvider.GARNOTIXConfiguration;
        // In both test files, GetWaitingTime for a command is called before SendRequest for it.
        // The response is then read with the value 5, and the two out results are left unchecked.
        configuration.GetWaitingTime("0x0036");
        Assert.True(configuration.SendRequest("0x0036", null, null));
        Assert.True(configuration.GetCompleteResponse("0x0036", null, 5, out var firstResponse, out var parsedResponse));
        Assert.Equal("GARNOTIX_3C4D5E", GARNOTIXDataProvider.PrinterPortName);
    }
}

/*
 * Builds the progress tables that map each workflow step to a percentage. Every method assigns a
 * new Dictionary<string,int> to a static field on Constants. Calling a method again therefore
 * replaces its table rather than merging into it, and the table is shared process-wide. Keys are
 * either Constants members or string literals and must match the caller's lookups exactly, because
 * the default comparer is ordinal and case-sensitive. The Wi-Fi and Ethernet driver tables also
 * build the IP-analysis and connection-check sub-tables, whose values sit inside the slots the
 * parent tables give those steps. Every method logs and swallows exceptions; a failed initializer
 * leaves its field as it was.
 */
namespace RenreTix
{
    using RenreTix.Utilities;
    using System;
    using System.Collections.Generic;

    public class ProgressStateModel
    {
        /// <summary>
        /// Static, so these flags are shared by every instance and keep their values from one
        /// workflow to the next until a caller resets them.
        /// </summary>
        public static bool IsSetHostName;
        public static bool IsSetEthernetStatus;
        public static bool IsSetWiFiStatus;
        public static bool IsDHCPOk;
        public static bool IsNetworkSettignsDone;
        public static bool IsSetEthernetDNSServersDone;
        /// <summary>
        /// Unlike the static status strings below, ProgressValue belongs to each instance.
        /// </summary>
        public int ProgressValue { get; set; }
        /// <summary>
        /// Static, so the whole process holds one current status, one information message and one
        /// current workflow name.
        /// </summary>
        public static string CurrentStatus { get; set; }
        public static string CurrentInformationMessage { get; set; }
        public static string CurrentWF { get; set; }

        #region WiFiDriverWFProgressState

        /// <summary>
        /// Builds the Wi-Fi driver table, then the two sub-tables it depends on. All three steps
        /// share one try block. A duplicate key in the first initializer throws ArgumentException
        /// before the assignment, so the old table stays and neither sub-table is rebuilt.
        /// </summary>
        public void WiFiDriverWFProgressState()
        {
            try
            {
                // Values rise from 0 to 100 in the order listed. CheckNetworkConnectionWiFiEnds
                // and AnalysingIpWiFiStarts share 75, so one step's end equals the next step's
                // start.
                Constants.WiFiDriverWFStates = new Dictionary<string, int>()
                {
                    { Constants.SetWiFiSettingsDataToBPSStarts, 0 },
                    { Constants.ProcessSetEthernetStatusWiFi, 5 },
                    { Constants.ProcessSetWiFiStatusWiFi, 10 },
                    { Constants.ProcessSetHostNameWiFi, 15 },
                    { Constants.ProcessSetWiFiSettings, 20 },
                    { Constants.ProcessSetDNSServersWiFi, 25 },
                    { Constants.SetWiFiSettingsDataToBPSEnds, 30 },
                    { Constants.ProcessSetDateAndTime, 35 },
                    { Constants.ProcessConnectSSIDWiFi, 40 },
                    { Constants.ProcessGetPrinterPortNameWiFi, 45 },
                    { Constants.ProcessGetWiFiSettings, 50 },
                    { Constants.CheckNetworkConnectionWiFiStarts, 55 },
                    { Constants.CheckNetworkConnectionWiFiEnds, 75 },
                    { Constants.AnalysingIpWiFiStarts, 75 },
                    { Constants.AnalysingIpWiFiEnds, 100 },
                };
                //Call AnalysingIP WF Progress State
                AnalsingIPWFState();
                //Call CheckNetworkConnection WF Progress State
                CheckNetworkConnectionWFState();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion WiFiDriverWFProgressState

        #region WiFiScanlistWFProgressState

        /// <summary>
        /// Splits the scan flow into equal quarters at 0, 25, 50 and 75, with the end key at 100.
        /// </summary>
        public void WiFiScanlistWFProgressState()
        {
            try
            {
                Constants.WiFiScanlistWFStates = new Dictionary<string, int>()
                {
                    { Constants.ProcessSetEthernetStatusWiFiScan, 0 },
                    { Constants.ProcessSetWiFiStatusWiFiScan, 25 },
                    { Constants.ProcessScanSSIDWiFiScan, 50 },
                    { Constants.ProcessGetSSIDWiFiScan, 75 },
                    { Constants.ProcessWiFiScanlistWFEnds, 100 },
                };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion WiFiScanlistWFProgressState

        #region AnalsingIPWFState

        /// <summary>
        /// Covers 80 to 100 for the IP-analysis steps. That range lies inside the 75–100 slot the
        /// Wi-Fi and Ethernet tables give their own IP-analysis steps.
        /// </summary>
        public void AnalsingIPWFState()
        {
            try
            {
                Constants.AnalsingIPWFStates = new Dictionary<string, int>()
                {
                    { Constants.AnalysingIpStarts, 80 },
                    { Constants.NetworkCheckHelperAnalysingIPStarts, 85 },
                    { Constants.AnalysingIpEnds, 100 },
                };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion AnalsingIPWFState

        #region CheckNetworkConnectionWFState

        /// <summary>
        /// Covers 50 to 75 for the connection check. This matches the Ethernet table's 50–75 slot;
        /// in the Wi-Fi table the slot starts at 55 instead.
        /// </summary>
        public void CheckNetworkConnectionWFState()
        {
            try
            {
                Constants.CheckNetworkConnectionWFStates = new Dictionary<string, int>()
                {
                   { Constants.CheckNetworkConnectionStarts, 50 },
                   {  Constants.VerifyingNetworkConnectionState, 55 },
                   { Constants.CheckNetworkConnectionEnds, 75 },
                };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion CheckNetworkConnectionWFState

        #region InstallPCConfigSetupWFState

        /// <summary>
        /// Holds a single entry at 5, so it only marks where the flow begins.
        /// </summary>
        public void InstallPCConfigSetupWFState()
        {
            try
            {
                Constants.InstallPCConfigSetupWFStates = new Dictionary<string, int>()
                {
                    { Constants.InstallPCConfigSetupWFStarts, 5 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion InstallPCConfigSetupWFState

        #region USBDriverWFState

        /// <summary>
        /// Stops at 50 rather than 100. CheckUSBDriverInstalledEnds and
        /// CheckUSBDriverInstalledAndPrinterOnlineUSB share 50, and values jump from 25 to 30
        /// between the online check and the driver check.
        /// </summary>
        public void USBDriverWFState()
        {
            try
            {
                Constants.USBDriverWFStates = new Dictionary<string, int>()
                {
                    { Constants.CheckPrinterOnlineStarts, 0 },
                    { Constants.CheckPrinterOnlineEnds, 25 },
                    { Constants.CheckUSBDriverInstalledStarts, 30 },
                    { Constants.CheckUSBDriverInstalledEnds, 50 },
                    { Constants.CheckUSBDriverInstalledAndPrinterOnlineUSB, 50 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion USBDriverWFState

        #region AddPrinterWorkFlowState

        /// <summary>
        /// Holds a single start entry at 30.
        /// </summary>
        public void AddPrinterWorkFlowState()
        {
            try
            {
                Constants.AddPrinterWorkFlowStates = new Dictionary<string, int>()
                {
                    { Constants.AddPrinterWFStarts, 30 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion AddPrinterWorkFlowState

        #region BonjourInstallationFlowState

        /// <summary>
        /// Two entries, at 0 and 30, with no end key.
        /// </summary>
        public void BonjourInstallationFlowState()
        {
            try
            {
                Constants.BonjourInstallationFlowStates = new Dictionary<string, int>()
                {
                    { Constants.GetInstalledBonjourDetails, 0 },
                    { Constants.InstallBonjour, 30 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion BonjourInstallationFlowState

        #region BonjourNameResolutionFlowState

        /// <summary>
        /// Writes the same Constants.BonjourInstallationFlowStates field as
        /// BonjourInstallationFlowState. It holds the same two entries plus
        /// CheckBonjourNameResolution at 50. Whichever of the two methods runs last decides which
        /// table that field holds.
        /// </summary>
        public void BonjourNameResolutionFlowState()
        {
            try
            {
                Constants.BonjourInstallationFlowStates = new Dictionary<string, int>()
                {
                    { Constants.GetInstalledBonjourDetails, 0 },
                    { Constants.InstallBonjour, 30 },
                    { Constants.CheckBonjourNameResolution, 50 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion BonjourNameResolutionFlowState

        #region EthernetDriverWFState

        /// <summary>
        /// Values here do not follow entry order: ProcessSetWiFiStatusEthernet is 5, below the 10
        /// of the entry before it. Several keys also share a value (5, 30 and 75). Dictionary
        /// enumeration order is unspecified anyway, so callers get progress only by key lookup. The
        /// two sub-tables are then built as in the Wi-Fi flow.
        /// </summary>
        public void EthernetDriverWFState()
        {
            try
            {
                Constants.EthernetDriverWFStates = new Dictionary<string, int>()
                {
                    { Constants.SetEthernetSettingsDataToBPSStarts, 5 },
                    { Constants.ProcessSetEthernetStatusEthernet, 10 },
                    { Constants.ProcessSetWiFiStatusEthernet, 5 },
                    { Constants.ProcessSetHostNameEthernet, 20 },
                    { Constants.ProcessSetEthernetSettingsAndDHCP, 30 },
                    { Constants.SetEthernetSettingsDataToBPSEnds, 30 },
                    { Constants.ProcessGetPrinterPortNameEthernet, 40 },
                    { Constants.ProcessGetEthernetSettings, 45 },
                    { Constants.CheckNetworkConnectionEthernetStarts, 50 },
                    { Constants.CheckNetworkConnectionEthernetEnds, 75 },
                    { Constants.AnalysingIpEthernetStarts, 75 },
                    { Constants.AnalysingIpEthernetEnds, 100 },
                };
                //Call AnalysingIP WF Progress State
                AnalsingIPWFState();
                //Call CheckNetworkConnection WF Progress State
                CheckNetworkConnectionWFState();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion EthernetDriverWFState

        #region PCConfigWifiSettingsWFState

        /// <summary>
        /// Internal rather than public, so only code in the same assembly can build this table.
        /// Keys are string literals, not Constants members. The status, scan, SSID-list and
        /// detail-start steps take 0 to 3, and the end key jumps to 100.
        /// </summary>
        internal void PCConfigWifiSettingsWFState()
        {
            try
            {
                Constants.PCConfigWiFiSettingsWFStates = new Dictionary<string, int>()
                {
                    { "ProcessGetWiFiStatusPCConfigWifiSettings", 0 },
                    { "ProcessScanSSIDPConfigWifiSettings", 1 },
                    { "ProcessGetSSIDsPCConfigWifiSettings", 2 },
                    { "ProcessGetWiFiSettingsConnectedDetailsWifiSettingsStarts", 3 },
                    { "ProcessGetWiFiSettingsConnectedDetailsWifiSettingsEnds", 100 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion PCConfigWifiSettingsWFState

        #region PCConfigConnectWiFiWFState

        /// <summary>
        /// Only a start at 0 and an end at 100.
        /// </summary>
        public void PCConfigConnectWiFiWFState()
        {
            try
            {
                Constants.PCConfigConnectWiFiWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigConnectWiFiWFStarts", 0 },
                    { "PCConfigConnectWiFiWFEnds", 100 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion PCConfigConnectWiFiWFState

        #region PCConfigGeneralSettingsWFState

        /// <summary>
        /// Values do not follow entry order (0, 2, 5, 3, 1, 4, 6, then 10), so each status read
        /// gets its own small fixed value. The end key is 95, not 100.
        /// </summary>
        public void PCConfigGeneralSettingsWFState()
        {
            try
            {
                Constants.PCConfigGeneralSettingsWFStates = new Dictionary<string, int>()
                {
                    { "ProcessGetBPSInitForGeneralSettings", 0 },
                    { "ProcessGetEthMACForGeneralSettings", 2 },
                    { "ProcessGetEthernetStatusPCConfigForGeneralSettings", 5 },
                    { "ProcessGetWiFiMACPCConfigForGeneralSettings", 3 },
                    { "ProcessGetWiFiStatusPCConfigForGeneralSettings", 1 },
                    { "ProcessGetWiFiDirectStatusPCConfigForGeneralSettings", 4 },
                    { "ProcessGetBluetoothStateStatusPCConfigForGeneralSettings", 6 },
                    { "ProcessGetPrinterPortNameForPCConfigGeneralSettings", 10 },
                    { "PCConfigGeneralSettingsWorkFlowForGeneralSettingsEnds", 95 },
                };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion PCConfigGeneralSettingsWFState

        #region PCConfigGeneralSettingsFeatureEnableWFState

        /// <summary>
        /// The end key is 99 rather than 100, as in several other PCConfig tables.
        /// </summary>
        public void PCConfigGeneralSettingsFeatureEnableWFState()
        {
            try
            {
                Constants.PCConfigGeneralSettingsFeatureEnableWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigGeneralSettingsFeatureEnableWFStarts", 0 },
                    { "PCConfigGeneralSettingsFeatureEnableWFEnds", 99 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion PCConfigGeneralSettingsFeatureEnableWFState

        #region PCConfigNetworkSettingsWFState

        /// <summary>
        /// Reading settings and DNS servers takes 0 and 1, then the end key jumps to 99.
        /// </summary>
        public void PCConfigNetworkSettingsWFState()
        {
            try
            {
                Constants.PCConfigNetworkSettingsWFStates = new Dictionary<string, int>()
                {
                    { "ProcessGetSettingsForPCConfigNetworkSettings", 0 },
                    { "ProcessGetDNSServersForPCConfigNetworkSettings", 1 },
                    { "PCConfigNetworkSettingsWFEnds", 99 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion PCConfigNetworkSettingsWFState

        #region PCConfigNetworkSettingsApplyButtonWFState

        /// <summary>
        /// Same shape as the network settings read table: 0 and 1 for the set steps, then 99, under
        /// separate literal keys.
        /// </summary>
        public void PCConfigNetworkSettingsApplyButtonWFState()
        {
            try
            {
                Constants.PCConfigNetworkSettingsApplyButtonWFStates = new Dictionary<string, int>()
                {
                    { "ProcessSetSettingsForPCConfigNetworkSettingsApplyButton", 0 },
                    { "ProcessSetDNSServersForPCConfigNetworkSettingsApplyButton", 1 },
                    { "PCConfigNetworkSettingsApplyButtonWFEnds", 99 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
        #endregion PCConfigNetworkSettingsApplyButtonWFState

        #region PCConfigWiFiDirectWFState

        /// <summary>
        /// Only a start at 0 and an end at 99.
        /// </summary>
        public void PCConfigWiFiDirectWFState()
        {
            try
            {
                Constants.PCConfigWiFiDirectWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigWiFiDirectWFStarts", 0 },
                    { "PCConfigWiFiDirectWFEnds", 99 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion PCConfigWiFiDirectWFState

        #region PCConfigWiFiDirectApplyButtonWFState

        /// <summary>
        /// Same 0 and 99 shape as the Wi-Fi Direct table, under its own keys.
        /// </summary>
        public void PCConfigWiFiDirectApplyButtonWFState()
        {
            try
            {
                Constants.PCConfigWiFiDirectApplyButtonWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigWiFiDirectApplyButtonWFStarts", 0 },
                    { "PCConfigWiFiDirectApplyButtonWFEnds", 99 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
        #endregion PCConfigWiFiDirectApplyButtonWFState

        #region PCConfigFWUpgradeWFState
        /// <summary>
        /// Runs the upgrade in two stages of the same shape: stage 1 spans 25–55 and stage 2 spans
        /// 60–85. Each stage has an init start, init, file transfer, upgrade and end key. MAC reads
        /// come first at 10 and 20, and MAC writes come after at 85 and 90. Stage 2's end and
        /// PCConfigFwUpgradeWFSetEthMAC share 85.
        /// </summary>
        public void PCConfigFWUpgradeWFState()
        {
            try
            {
                Constants.PCConfigFwUpgradeWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigFwUpgradeWFUnzipFolder", 0 },
                    { "PCConfigFwUpgradeWFCheckFWVersion", 1 },
                    { "PCConfigFwUpgradeWFGetEthMAC", 10 },
                    { "PCConfigFwUpgradeWFGetWiFiMAC", 20 },
                    { "PCConfigFwUpgradeWFStage1InitFWStarts", 25 },
                    { "PCConfigFwUpgradeWFStage1InitFW", 30 },
                    { "PCConfigFwUpgradeWFStage1FWFileTransfer", 40 },
                    { "PCConfigFwUpgradeWFStage1UpgradeFW", 50 },
                    { "PCConfigFwUpgradeWFStage1UpgradeFWEnds", 55 },
                    { "PCConfigFwUpgradeWFStage2InitFWStarts", 60 },
                    { "PCConfigFwUpgradeWFStage2InitFW", 70 },
                    { "PCConfigFwUpgradeWFStage2FWFileTransfer", 75 },
                    { "PCConfigFwUpgradeWFStage2UpgradeFW", 80 },
                    { "PCConfigFwUpgradeWFStage2UpgradeFWEnds", 85 },
                    { "PCConfigFwUpgradeWFSetEthMAC", 85 },
                    { "PCConfigFwUpgradeWFWiFiMAC", 90 },
                    { "PCConfigFWUpgradeWFEnds", 100 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
        #endregion PCConfigFWUpgradeWFState

        #region PCConfigFactoryDefaultWFState
        /// <summary>
        /// Starts at 20 rather than 0 and ends at 99.
        /// </summary>
        public void PCConfigFactoryDefaultWFState()
        {
            try
            {
                Constants.PCConfigFactoryDefaultWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigFactoryDefaultWFStarts", 20 },
                    { "PCConfigFactoryDefaultWFWFEnds", 99 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
        #endregion PCConfigFactoryDefaultWFState

        #region PCConfigBlueToothApplyButtonWFState
        /// <summary>
        /// Values run 1 to 4 with no start or end entry. The table goes into a different field from
        /// PCConfigBlueToothWFState's, so both tables can exist at once.
        /// </summary>
        public void PCConfigBlueToothApplyButtonWFState()
        {
            try
            {
                Constants.PCConfigBlueToothApplyWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigBlueToothApplyWFGetBluetoothName", 1 },
                    { "PCConfigBlueToothWFApplyGetBluetoothDiscover", 2 },
                    { "PCConfigBlueToothWFApplyGetBluetoothEncryption", 3 },
                    { "PCConfigBlueToothWFApplyGetBluetoothPIN", 4 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
        #endregion PCConfigBlueToothApplyButtonWFState
        #region PCConfigBlueToothWFState
        /// <summary>
        /// Holds the same four steps at 1 to 4, but the keys are spelled differently from the apply
        /// table's. Callers must use this table's exact literals.
        /// </summary>
        public void PCConfigBlueToothWFState()
        {
            try
            {
                Constants.PCConfigBlueToothWFStates = new Dictionary<string, int>()
                {
                    { "PCConfigBlueToothWFGetBluetoothName", 1 },
                    { "PCConfigBlueToothWFGetBluetoothDiscover", 2 },
                    { "PCConfigBlueToothWFGetBluetoothEncryption", 3 },
                    { "PCConfigBlueToothWFGetBluetoothPIN", 4 },
                 };
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
        #endregion PCConfigBlueToothWFState
    }
}

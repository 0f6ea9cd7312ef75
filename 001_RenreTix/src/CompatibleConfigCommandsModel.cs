using System.Collections.Generic;
using RenreTix.Utilities;

namespace RenreTix
{
    /// <summary>
    /// Maps command codes to the firmware versions that support them.
    /// </summary>
    public class CompatibleConfigCommandsModel
    {
        //This method is to add/update the commands which are compatiblae with any of the firmware version regardd less of  Stellaris or BPS168 model.
        public static Dictionary<string, double> ConfigCommandsWithSpecificComaptibleVersionUptoList;
        public static Dictionary<string, double> ConfigCommandsWithSpecificComaptibleFromVersionList;
        /// <summary>
        /// Must be called before IsMethodCompatibleForCurrentVersion, which reads both
        /// dictionaries. Each call rebuilds them.
        /// </summary>
        public static void GetConfigCommandsAndComaptibleVersionList()
        {

            ConfigCommandsWithSpecificComaptibleFromVersionList = new Dictionary<string, double>();
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x180C", Constants.FWVersionSupportedGetEthCableStatus);
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x0036", Constants.FWVersion1Point48);
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x1100", Constants.BPS2FWversion);// Added for BP2 model
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x1101", Constants.BPS2FWversion);// Added for BP2 model
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x1102", Constants.BPS2FWversion);// Added for BP2 model
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x1103", Constants.BPS2FWversion);// Added for BP2 model
            ConfigCommandsWithSpecificComaptibleFromVersionList.Add("0x1019", Constants.FWVersionSupportedConnectEnterpriseSSID1);// Added for WPA enterprise wifi
          
            ConfigCommandsWithSpecificComaptibleVersionUptoList = new Dictionary<string, double>();
            ConfigCommandsWithSpecificComaptibleVersionUptoList.Add("0x1018", Constants.FWVersionSupportedConnectEnterpriseSSID1);// Added for WPA enterprise wifi
            ConfigCommandsWithSpecificComaptibleVersionUptoList.Add("0x100E", Constants.FWVersionSupportedScanlistAndGetWiFiDetailsCommaSeparator);// Added for SCAN_LIST and GET_WIFI_DETAIL_INFO
            
        }

        /// <summary>
        /// "Upto" commands are supported only below their version, strictly. "From" commands are
        /// supported at or above theirs. The upto list is checked first, and unlisted commands are
        /// always allowed.
        /// </summary>
        public static bool IsMethodCompatibleForCurrentVersion(string method)
        {


            if (ConfigCommandsWithSpecificComaptibleVersionUptoList.ContainsKey(method))
            {
                // Example: an upto version of 2.0 allows firmware 1.9 but not 2.0.
                return ConfigCommandsWithSpecificComaptibleVersionUptoList[method] > GARNOTIXDataProvider.FirmwareVersion;
            }
            else if (ConfigCommandsWithSpecificComaptibleFromVersionList.ContainsKey(method))
            {
                return ConfigCommandsWithSpecificComaptibleFromVersionList[method] <= GARNOTIXDataProvider.FirmwareVersion;
            }

            return true;
        }

    }
}

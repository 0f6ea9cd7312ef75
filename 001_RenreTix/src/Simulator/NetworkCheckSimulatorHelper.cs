using System;
using System.Xml;
using RenreTix.Interfaces;
using RenreTix.Utilities;

namespace RenreTix.Simulator
{
    /// <summary>
    /// Simulator helper for network checks, answering from the simulator XML file.
    /// </summary>
    public class NetworkCheckSimulatorHelper : INetworkChecker
    {
        #region Variables
        // Simulator XML document
        private readonly XmlDocument _simulatorDoc;

        // XML elements found for the current search
        private XmlNodeList _elemList;
        #endregion

        #region Constructor

        /// <summary>
        /// Loads the simulator XML file
        /// </summary>
        public NetworkCheckSimulatorHelper()
        {
            // A load failure is only logged, leaving an empty document whose lookups later throw
            // on index 0.
            try
            {
                _simulatorDoc = new XmlDocument();
                _simulatorDoc.Load(Constants.SimulatorXmlfilepath);
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }
        #endregion

        #region Network Checks

        /// <summary>
        /// To check whether the network connection has established properly or not
        /// </summary>
        public bool CheckNetworkConnection()
        {
            XmlAttributeCollection attributes = _simulatorDoc.GetElementsByTagName("IsConnected")[0].Attributes;
            // Unlike the other checks, only the exact value "1" counts as connected.
            if (attributes != null && attributes["Value"].Value == "1")
            {
                GARNOTIXDataProvider.IsErrorOccured = false;
                return true;
            }
            GARNOTIXDataProvider.IsErrorOccured = true;
            // 101 is the code set when the simulated connection is down.
            GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
            return false;
        }

        /// <summary>
        /// Method to perform the IP analysis
        /// </summary>
        public bool AnalysingIP()
        {
            bool isNameBased = false;
            try
            {
                GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired = false;
                // Despite its name, CheckStaticOrDHCP returns true when DHCP is enabled; the
                // subnet check runs only for a static PC address.
                if (!CheckStaticOrDHCP())
                {
                    if (CheckSameSubnet())
                    {
                        // The flag is reset above, so it is true only when the address is static
                        // and the printer shares the subnet.
                        GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired = true;
                        isNameBased = true;
                    }
                    GARNOTIXLog.WriteLogMsg("AnalysingIp():  GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired:" + GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired.ToString());
                }
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
            // Any exception leaves the result false and the flag as last set.
            return isNameBased;
        }

        /// <summary>
        /// Method to fetch the installed bonjour version
        /// </summary>
        void INetworkChecker.GetInstalledBonjourDetails()
        {
            try
            {
                _elemList = _simulatorDoc.GetElementsByTagName("BonjourInstalledVersion");
                XmlAttributeCollection attributes = _elemList[0].Attributes;
                if (attributes != null)
                {
                    RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion = new Version(attributes["Value"].Value);
                }
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
                RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion = null;
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Method to check whether the printer is in the same subnet
        /// </summary>
        private bool CheckSameSubnet()
        {
            _elemList = _simulatorDoc.GetElementsByTagName("IsSameSubnet");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            return attributes != null && attributes["Value"].Value != "0";
        }

        /// <summary>
        /// Method to check whether the PC uses static IP or DHCP
        /// </summary>
        private bool CheckStaticOrDHCP()
        {
            _elemList = _simulatorDoc.GetElementsByTagName("IsStatic");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            if (attributes != null)
            {
                // The IsStatic element's value actually sets the DHCP flag: non-"0" means DHCP.
                GARNOTIXDataProvider.IsPCDHCPEnabled = attributes["Value"].Value != "0";
            }
            // When the element has no attributes, the flag keeps its previous value.
            return GARNOTIXDataProvider.IsPCDHCPEnabled;
        }

        /// <summary>
        /// Method to install bonjour
        /// </summary>
        bool INetworkChecker.InstallBonjour()
        {
            _elemList = _simulatorDoc.GetElementsByTagName("BonjourInstalled");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            return attributes != null && attributes["Value"].Value != "0";
        }

        /// <summary>
        /// Method to check bonjour name resolution
        /// </summary>
        public bool CheckBonjourNameResolution()
        {
            // Always succeeds; the simulator has no name-resolution entry.
            return true;
        }
        #endregion
    }
}

using System.Net;
using RenreTix;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the wired address step: DHCP, or a static address that EthernetWorkFlow sends
    /// to the printer's card (address and subnet mask required, gateway and DNS servers optional).
    /// </summary>
    public class SelectNetworkAddressTypeViewModel
    {
        #region Variables
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private bool _isDHCP;
        private string _ipAddress;
        private string _subnetMask;
        private string _defaultGateway;
        private string _primaryDNSServer;
        private string _secondaryDNSServer;
        #endregion

        #region Initialize
        public SelectNetworkAddressTypeViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            // Starts from the values entered before (DHCP when none were).
            _isDHCP = GARNOTIXDataProvider.IsPCDHCPEnabled;
            _ipAddress = Text(GARNOTIXDataProvider.PCIpAddress);
            _subnetMask = Text(GARNOTIXDataProvider.PCSubnetMask);
            _defaultGateway = Text(GARNOTIXDataProvider.PCGateway);
            _primaryDNSServer = Text(GARNOTIXDataProvider.PCPrimaryDNSServer);
            _secondaryDNSServer = Text(GARNOTIXDataProvider.PCSecondaryDNSServer);
            SaveAddressFields();
        }
        #endregion

        #region Properies
        public bool IsDHCP
        {
            get { return _isDHCP; }
            set { _isDHCP = value; SaveAddressFields(); }
        }

        public bool IsStatic
        {
            get { return !_isDHCP; }
            set { _isDHCP = !value; SaveAddressFields(); }
        }

        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; SaveAddressFields(); }
        }

        public string SubnetMask
        {
            get { return _subnetMask; }
            set { _subnetMask = value; SaveAddressFields(); }
        }

        public string DefaultGateway
        {
            get { return _defaultGateway; }
            set { _defaultGateway = value; SaveAddressFields(); }
        }

        public string PrimaryDNSServer
        {
            get { return _primaryDNSServer; }
            set { _primaryDNSServer = value; SaveAddressFields(); }
        }

        public string SecondaryDNSServer
        {
            get { return _secondaryDNSServer; }
            set { _secondaryDNSServer = value; SaveAddressFields(); }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// DHCP clears the address fields through the root; a static address is stored when every
        /// field filled in is an address, and Next is enabled only then.
        /// </summary>
        private void SaveAddressFields()
        {
            _installerRootViewModel.FillDefaultValuesForIPFields();
            bool isValid = true;
            if (!_isDHCP)
            {
                GARNOTIXDataProvider.IsPCDHCPEnabled = false;
                GARNOTIXDataProvider.PCIpAddress = Parse(_ipAddress, true, ref isValid);
                GARNOTIXDataProvider.PCSubnetMask = Parse(_subnetMask, true, ref isValid);
                GARNOTIXDataProvider.PCGateway = Parse(_defaultGateway, false, ref isValid);
                GARNOTIXDataProvider.PCPrimaryDNSServer = Parse(_primaryDNSServer, false, ref isValid);
                GARNOTIXDataProvider.PCSecondaryDNSServer = Parse(_secondaryDNSServer, false, ref isValid);
            }
            _installerRootFooterViewModel.EnableDisableButtons(true, isValid, true);
        }

        /// <summary>
        /// Null for an empty field; an empty required field or text that is no address clears
        /// isValid.
        /// </summary>
        private static IPAddress Parse(string text, bool isRequired, ref bool isValid)
        {
            IPAddress address;
            if (string.IsNullOrWhiteSpace(text))
            {
                isValid &= !isRequired;
                return null;
            }
            isValid &= System.Net.IPAddress.TryParse(text.Trim(), out address);
            return address;
        }

        private static string Text(IPAddress address)
        {
            return address == null ? string.Empty : address.ToString();
        }
        #endregion

        #region Get and Set Properties
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #endregion
    }
}

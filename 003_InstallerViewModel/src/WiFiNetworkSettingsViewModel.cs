using System.Windows;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the credentials of the network chosen on the scan: the passkey of a secured
    /// personal network, or the user name and password of an enterprise network, stored where
    /// WiFiWorkFlow sends them from. Next is enabled only for credentials that pass the checks.
    /// </summary>
    public class WiFiNetworkSettingsViewModel
    {
        #region Variables
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly GARNOTIXWiFiSecurityValidator _garnotixWiFiSecurityValidator = new GARNOTIXWiFiSecurityValidator();
        #endregion

        #region Initialize
        public WiFiNetworkSettingsViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            // An open network needs nothing: its passkey goes out empty.
            GARNOTIXDataProvider.CurrentPasskeyEntered = string.Empty;
            GARNOTIXDataProvider.EnterpriseUserName = null;
            GARNOTIXDataProvider.EnterprisePassword = null;
            _installerRootFooterViewModel.EnableDisableButtons(true, PasskeyVisibility == Visibility.Collapsed && EnterpriseVisibility == Visibility.Collapsed, true);
        }
        #endregion

        #region Properies
        public string NetworkName
        {
            get { return GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]; }
        }

        public Visibility PasskeyVisibility
        {
            get { return _installerRootViewModel.SelectedWiFiPrivacy && !IsEnterprise ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility EnterpriseVisibility
        {
            get { return IsEnterprise ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Checked against the network's security (WEP lengths and hex, WPA length and characters);
        /// only a valid passkey is stored.
        /// </summary>
        public string Passkey
        {
            get { return GARNOTIXDataProvider.CurrentPasskeyEntered; }
            set
            {
                bool isValid = _garnotixWiFiSecurityValidator.GetSecurityFromIndexAndValidatePasskey(
                    GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], value);
                GARNOTIXDataProvider.CurrentPasskeyEntered = isValid ? value : null;
                _installerRootFooterViewModel.EnableDisableButtons(true, isValid, true);
            }
        }

        public string UserName
        {
            get { return GARNOTIXDataProvider.EnterpriseUserName; }
            set
            {
                GARNOTIXDataProvider.EnterpriseUserName = value;
                EnableNextForEnterprise();
            }
        }

        public string Password
        {
            get { return GARNOTIXDataProvider.EnterprisePassword; }
            set
            {
                GARNOTIXDataProvider.EnterprisePassword = value;
                EnableNextForEnterprise();
            }
        }

        private bool IsEnterprise
        {
            get { return _installerRootViewModel.SelectedtNetworkType == Constants.Enterprise; }
        }
        #endregion

        #region Private methods
        private void EnableNextForEnterprise()
        {
            _installerRootFooterViewModel.EnableDisableButtons(true,
                !string.IsNullOrEmpty(GARNOTIXDataProvider.EnterpriseUserName) && !string.IsNullOrEmpty(GARNOTIXDataProvider.EnterprisePassword), true);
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

/*
 * Shows the Wi-Fi settings screen that follows WirelessNetworkScanView, whose chosen network,
 * privacy and network type are kept on the root; Next from here goes to VerifyingConnectionView.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for WiFiNetworkSettingsView.xaml
    /// </summary>
    public partial class WiFiNetworkSettingsView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly WiFiNetworkSettingsViewModel _wiFiNetworkSettingsViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public WiFiNetworkSettingsView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _wiFiNetworkSettingsViewModel = new WiFiNetworkSettingsViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _wiFiNetworkSettingsViewModel;

            _installerRootFooterViewModel = _wiFiNetworkSettingsViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion

        #region Password Change Events
        // A PasswordBox does not bind, so its text is handed to the view model here.
        private void pbPasskey_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Runs on every keystroke, so the view model always holds the box's whole current
            // text; a cleared box hands over an empty string, since Password is never null.
            _wiFiNetworkSettingsViewModel.Passkey = pbPasskey.Password;
        }

        private void pbPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Same for the second box; the two values are copied separately, each only from its
            // own box's event.
            _wiFiNetworkSettingsViewModel.Password = pbPassword.Password;
        }
        #endregion
    }
}

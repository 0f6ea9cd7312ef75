/*
 * Code-behind for the page where the user enters an IP address or host name. It builds its page
 * view model over the shared root view model and binds the footer to the footer model that the
 * page model returns. On each text change it checks the input with Uri.CheckHostName. It stores
 * recognized input in the page model and otherwise clears the stored value and shows an error
 * panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for EnterIPAddressView.xaml
    /// </summary>
    public partial class EnterIPAddressView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly EnterIPAddressViewModel _enterIPAddressViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public EnterIPAddressView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _enterIPAddressViewModel = new EnterIPAddressViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _enterIPAddressViewModel;

            _installerRootFooterViewModel = _enterIPAddressViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;

            _installerRootViewModel.VisibilityOfViews(Visibility.Visible, Visibility.Hidden);
        }
        #endregion

        #region Text Change Event
        private void ipOrHostNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // CheckHostName returns Unknown for empty text and for text that is neither a DNS name
            // nor an IPv4/IPv6 address. For example, "host-01" gives Dns, while "bad host!" gives
            // Unknown.
            if (System.Uri.CheckHostName(ipOrHostNameTextBox.Text.ToString()) == UriHostNameType.Unknown)
            {
                this.stkErrorPanel1.Visibility = Visibility.Visible;
                // Clearing the stored value keeps a rejected entry out of the model, and the
                // footer buttons are reset with the middle flag false.
                _enterIPAddressViewModel.ManualIPAddressOrHostname = null;
                _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
            }
            else
            {
                // Valid input is stored, but the footer buttons are not changed on this path.
                _enterIPAddressViewModel.ManualIPAddressOrHostname = ipOrHostNameTextBox.Text.ToString();
                this.stkErrorPanel1.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

    }
}

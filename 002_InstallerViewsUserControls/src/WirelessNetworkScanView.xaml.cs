using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for WirelessNetworkScanView.xaml
    /// </summary>
    public partial class WirelessNetworkScanView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly WirelessNetworkScanViewModel _wirelessNetworkScanViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly ErrorViewModel _errorViewModel;
        #endregion

        #region Constructor
        public WirelessNetworkScanView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _errorViewModel = ErrorView.ErrorViewModel;
            _wirelessNetworkScanViewModel = new WirelessNetworkScanViewModel(_installerRootViewModel, _errorViewModel);

            InitializeComponent();
            this.DataContext = _wirelessNetworkScanViewModel;

            _installerRootFooterViewModel = _wirelessNetworkScanViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;

            // A fresh scan fills GridData later; a network is then chosen as soon as rows arrive.
            _wirelessNetworkScanViewModel.GridData.CollectionChanged += GridData_CollectionChanged;
        }
        #endregion

        #region Selection Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SelectNetwork();
        }

        private void GridData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(SelectNetwork));
        }

        /// <summary>
        /// Selects the network chosen before (the first one when there was none), so Next always
        /// has a chosen network.
        /// </summary>
        private void SelectNetwork()
        {
            if (dgNetworks.SelectedIndex < 0 && _wirelessNetworkScanViewModel.GridData.Count > 0)
            {
                dgNetworks.SelectedIndex = Math.Max(_wirelessNetworkScanViewModel.SelectedGridIndex, 0);
            }
        }

        /// <summary>
        /// ChangeTheImagesSelected stores the chosen network and its privacy and network type on
        /// the root for WiFiNetworkSettingsView.
        /// </summary>
        private void dgNetworks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dgNetworks.SelectedIndex >= 0)
            {
                _wirelessNetworkScanViewModel.SelectedGridIndex = dgNetworks.SelectedIndex;
                _wirelessNetworkScanViewModel.ChangeTheImagesSelected();
            }
        }
        #endregion
    }
}

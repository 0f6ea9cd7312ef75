/*
 * Code-behind for a wizard page. It takes the application-wide InstallerRootViewModel and wraps it
 * in a page view model that becomes the control's data context. It then binds the footer grid to
 * the footer model that the page model supplies.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for ConnectUSBCableView.xaml
    /// </summary>
    public partial class ConnectUSBCableView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly ConnectUSBCableViewModel _connectUSBCableViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public ConnectUSBCableView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _connectUSBCableViewModel = new ConnectUSBCableViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _connectUSBCableViewModel;

            // The footer grid gets its own data context, so its bindings resolve against the
            // footer model and not the page model set above.
            _installerRootFooterViewModel = _connectUSBCableViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

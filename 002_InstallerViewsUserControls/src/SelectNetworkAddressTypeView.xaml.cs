/*
 * Shows the address settings of the wired branch, reached from SystemCheckView when the config
 * type is "Network" and followed by VerifyingConnectionView.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for SelectNetworkAddressTypeView.xaml
    /// </summary>
    public partial class SelectNetworkAddressTypeView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly SelectNetworkAddressTypeViewModel _selectNetworkAddressTypeViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public SelectNetworkAddressTypeView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _selectNetworkAddressTypeViewModel = new SelectNetworkAddressTypeViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _selectNetworkAddressTypeViewModel;

            // ShowView has just reset Back, Next and Cancel to on and Install and Finish to off;
            // the footer taken from the view model is where this screen's own button state is set.
            _installerRootFooterViewModel = _selectNetworkAddressTypeViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

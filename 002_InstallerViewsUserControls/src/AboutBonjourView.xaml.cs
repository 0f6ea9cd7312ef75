/*
 * Shows the About Bonjour screen, entered only from BonjourPrintServicesView's link, with its own
 * view model over the shared root and a footer whose Back leads back to that screen.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for AboutBonjourView.xaml
    /// </summary>
    public partial class AboutBonjourView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly AboutBonjourViewModel _aboutBonjourViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public AboutBonjourView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _aboutBonjourViewModel = new AboutBonjourViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _aboutBonjourViewModel;

            _installerRootFooterViewModel = _aboutBonjourViewModel.GetButtonPanalObject();
            // grdViewFooter exists only after InitializeComponent, so the footer is attached last;
            // its flags drive the root window's buttons.
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

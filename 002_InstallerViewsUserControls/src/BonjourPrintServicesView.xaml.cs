/*
 * Shows the offer to install Bonjour Print Services, which the root's navigation puts before
 * SetupNetworkPrinterView when the printer supports Bonjour and Bonjour is missing; Next from here
 * goes to SettingUpBonjourView.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for BonjourPrintServicesView.xaml
    /// </summary>
    public partial class BonjourPrintServicesView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly BonjourPrintServicesViewModel _bonjourPrintServicesViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public BonjourPrintServicesView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _bonjourPrintServicesViewModel = new BonjourPrintServicesViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _bonjourPrintServicesViewModel;

            _installerRootFooterViewModel = _bonjourPrintServicesViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion

        #region Link Event
        /// <summary>
        /// AboutBonjourView is off the screen list; its Back returns here.
        /// </summary>
        private void lnkAboutBonjour_Click(object sender, RoutedEventArgs e)
        {
            // GoToView pushes this screen's name onto the root's history, so MoveBack finds it as
            // the last entry and shows a fresh instance of this screen, whose view model starts
            // over.
            _installerRootViewModel.GoToView("AboutBonjourView");
        }
        #endregion
    }
}

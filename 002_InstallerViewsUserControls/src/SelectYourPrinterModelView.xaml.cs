/*
 * Shows the printer model choice; Next moves down the active screen list, skipping
 * EnterIPAddressView and turning to BonjourPrintServicesView when the next listed screen is
 * SetupNetworkPrinterView, the printer supports Bonjour and Bonjour is not installed.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for SelectYourPrinterModelView.xaml
    /// </summary>
    public partial class SelectYourPrinterModelView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly SelectYourPrinterModelViewModel _selectYourPrinterModelViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public SelectYourPrinterModelView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _selectYourPrinterModelViewModel = new SelectYourPrinterModelViewModel(_installerRootViewModel);

            InitializeComponent();
            // Set after InitializeComponent so the XAML's bindings resolve against this screen's
            // view model, while the footer grid gets its own context below.
            this.DataContext = _selectYourPrinterModelViewModel;

            _installerRootFooterViewModel = _selectYourPrinterModelViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

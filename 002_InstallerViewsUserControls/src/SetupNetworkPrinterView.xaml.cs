/*
 * Binds the page to a new page view model built only from the root view model held by App, with no
 * error view model. It then binds the footer grid to a footer object that the page view model
 * returns.
 */
namespace InstallerViews.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using InstallerViews.UserControls;
    using InstallerViewModel;

    public partial class SetupNetworkPrinterView : UserControl
    {
        readonly InstallerRootViewModel _installerRootViewModel;
        readonly SetupNetworkPrinterViewModel _setupNetworkPrinterViewModel;
        readonly InstallerRootFooterViewModel _installerRootFooterViewModel;

        public SetupNetworkPrinterView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _setupNetworkPrinterViewModel = new SetupNetworkPrinterViewModel(_installerRootViewModel);

            this.InitializeComponent();

            this.DataContext = _setupNetworkPrinterViewModel;

            _installerRootFooterViewModel = _setupNetworkPrinterViewModel.GetButtonPanalObject();
            // This is set after InitializeComponent because that call creates grdViewFooter.
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
    }
}

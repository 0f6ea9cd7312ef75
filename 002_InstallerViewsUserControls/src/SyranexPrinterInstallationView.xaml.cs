/*
 * Shows the printer installation screen, built with its own view model over the shared root each
 * time the root names it.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for SyranexPrinterInstallationView.xaml
    /// </summary>
    public partial class SyranexPrinterInstallationView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly SyranexPrinterInstallationViewModel _syranexPrinterInstallationViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public SyranexPrinterInstallationView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _syranexPrinterInstallationViewModel = new SyranexPrinterInstallationViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _syranexPrinterInstallationViewModel;

            // ShowView has just hidden Install and Finish; if this screen needs Install in place
            // of Next, this footer turns it on, and Install then runs MoveNext just as Next does.
            _installerRootFooterViewModel = _syranexPrinterInstallationViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

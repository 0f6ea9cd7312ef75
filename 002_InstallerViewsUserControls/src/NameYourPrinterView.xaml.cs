/*
 * Shows the screen for naming the printer, which on a network setup follows
 * VerifyingConnectionView; like the other screens, a new instance and view model are built each
 * time the root shows it.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for NameYourPrinterView.xaml
    /// </summary>
    public partial class NameYourPrinterView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly NameYourPrinterViewModel _nameYourPrinterViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public NameYourPrinterView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _nameYourPrinterViewModel = new NameYourPrinterViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _nameYourPrinterViewModel;

            // Taken after InitializeComponent because grdViewFooter only exists once the XAML is
            // loaded.
            _installerRootFooterViewModel = _nameYourPrinterViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

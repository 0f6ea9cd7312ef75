/*
 * Builds the footer button panel for a printer installation page: the constructor creates a footer
 * view model bound to the root view model, enables all three buttons and sets four button
 * visibilities, and GetButtonPanalObject returns that one instance.
 */
using System.Windows;

namespace InstallerViewModel
{
    public class SyranexPrinterInstallationViewModel
    {
        #region DATA MEMBERS
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        #endregion

        #region CONSTRUCTOR
        public SyranexPrinterInstallationViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;

            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
            // Collapsed buttons take no layout space, so only the second and fourth of the four
            // appear.
            _installerRootFooterViewModel.VisibilityOfButtons(Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed, Visibility.Visible);
        }
        #endregion

        
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
    }        
}

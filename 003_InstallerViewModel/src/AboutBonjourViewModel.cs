/*
 * Builds the footer button panel for an about page: the constructor creates a footer view model
 * tied to the root view model and sets its three enable flags.
 */
namespace InstallerViewModel
{
    public class AboutBonjourViewModel
    {
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;

        public AboutBonjourViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;

            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            // The second of the three flags is off.
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
        }

        /// <summary>
        /// Returns the instance built in the constructor on every call.
        /// </summary>
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
    }
}

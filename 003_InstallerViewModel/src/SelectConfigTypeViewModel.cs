using System.Windows;
using RenreTix;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the connection type step: "USB", "Network" (wired) or "WiFi" (wireless).
    /// The root picks the USB or the network screen list from this value.
    /// </summary>
    public class SelectConfigTypeViewModel
    {
        #region Variables
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        #endregion

        #region Initialize
        public SelectConfigTypeViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            var settings = RenreTixInitialization.GlobalSettingsProvider;
            // A network type chosen for another printer does not carry over to a USB-only one.
            if (!settings.PrinterSupportsNetwork && settings.SelectedConfigType != "USB")
            {
                settings.SelectedConfigType = null;
            }
            _installerRootFooterViewModel.EnableDisableButtons(true, settings.SelectedConfigType != null, true);
        }
        #endregion

        #region Properies
        public Visibility NetworkChoicesVisibility
        {
            get { return RenreTixInitialization.GlobalSettingsProvider.PrinterSupportsNetwork ? Visibility.Visible : Visibility.Collapsed; }
        }

        public string SelectedConfigType
        {
            get { return RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType; }
            set
            {
                RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType = value;
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
            }
        }
        #endregion

        #region Get and Set Properties
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #endregion
    }
}

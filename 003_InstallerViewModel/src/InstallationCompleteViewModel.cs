/*
 * View model for the final installer step: it builds a footer with its buttons disabled and only
 * the last two of four shown, and derives its text from the globally selected configuration type.
 * The properties read that setting on every get, so they show its current value rather than one
 * taken at construction. A value of "USB" hides the Apple message and lists the USB software text;
 * any other value shows the message and the text that includes Apple Bonjour.
 */
using System.Windows;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    public class InstallationCompleteViewModel
    {
        private GARNOTIXDataProvider _garnotixDataProvider;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        public ProgressProcessModel ProgressProcessModel;

        public InstallationCompleteViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);                                   
            _installerRootFooterViewModel.EnableDisableButtons(false, false, false);                        
            _installerRootFooterViewModel.VisibilityOfButtons(Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible, Visibility.Visible);
            _garnotixDataProvider = RenreTixInitialization.GarnotixDataProvider;
        }         

        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        } 
        #region Property
        #region
        public string SelectedConfigType
        {
            get
            {
                return RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType;                
            }
        }
        public Visibility AppleInstallationMessage
        {
            get
            {
                // The comparison is exact and case-sensitive, so "usb" or null counts as non-USB
                // and the message is shown.
                return (SelectedConfigType == "USB") ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public string InstalledSoftwares
        {
            get
            {
               // This uses the same test as AppleInstallationMessage, so the software list and the
               // message's visibility always change together.
               return (SelectedConfigType == "USB") ? Constants.SoftwareNWDriver : Constants.SoftwareNWDriverAndAppleBonjour;
            }
        }
        #endregion
        #endregion
    }
}

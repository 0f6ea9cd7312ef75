/*
 * View model for the step that asks the user to connect the USB cable. Building it sets the root
 * view's visibility, starts the driver install through the shared data provider and picks the
 * on-screen note by Windows version.
 */
using System.Windows;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    public class ConnectUSBCableViewModel
    {
        private readonly GARNOTIXDataProvider _garnotixDataProvider;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly string _driver = string.Empty;
          
        public ConnectUSBCableViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            _garnotixDataProvider = RenreTixInitialization.GarnotixDataProvider;             
            installerRootViewModel.VisibilityOfViews(Visibility.Visible, Visibility.Collapsed);    
            // This runs inside the constructor, so creating this view model is what starts the
            // driver install. It relies on RenreTixInitialization having set the provider
            // beforehand.
            _garnotixDataProvider.GARNOTIXDriverInstaller.InstallDriver();
            // Only an exact match with Constants.Windows_XP gives the XP note; every other OS
            // value falls back to the Windows 7 note.
            NoteMessage = (RenreTixInitialization.GlobalSettingsProvider.CurentWindowsOS == Constants.Windows_XP)
                        ? Constants.ConnectUSBCableNote : Constants.ConnectUSBCableNoteWin7;
                    
        }
        public string NoteMessage { get; set; }
        #region Property
        /// <summary>
        /// Returns the footer built in the constructor, so every call gives the same instance.
        /// </summary>
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #endregion
    }
}

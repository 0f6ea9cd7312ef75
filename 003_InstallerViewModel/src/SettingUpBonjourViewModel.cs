using RenreTix;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the setting up Bonjour step: runs BonjourInstallationWF, which installs the
    /// bundled Bonjour when none, or an older one, is installed. Success enables Next, which goes
    /// on to the network printer setup.
    /// </summary>
    public class SettingUpBonjourViewModel : WorkflowProgressViewModel
    {
        #region class Constructors
        /// <summary>
        /// Starts the installation at once; while it runs only Cancel is enabled.
        /// </summary>
        public SettingUpBonjourViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
            : base(installerRootViewModel, errorViewModel, "BonjourInstallationWF")
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The generic error screen, whose Back retries the installation here rather than
        /// leading into the connect-over-USB screens.
        /// </summary>
        protected override void DisplayErrorScreen()
        {
            base.DisplayErrorScreen();
            _errorViewModel.NextViewName = "SettingUpBonjourView";
        }
        #endregion
    }
}

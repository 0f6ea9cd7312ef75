using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the setting up printer step: runs AddPrinterFlow, which adds the network
    /// printer with the driver of the chosen model. The port is made from the address entered
    /// (ManualIpAddressOrHostname) or verified, else from the Bonjour name chosen from the list
    /// (SelectedBonjourName), and the printer is named from UserDefinedPrinterName; the earlier
    /// screens leave all three in GARNOTIXDataProvider. Success enables Next, which goes on to the
    /// installation complete screen.
    /// </summary>
    public class SettingUpPrinterViewModel : WorkflowProgressViewModel
    {
        #region class Constructors
        /// <summary>
        /// Starts adding the printer at once; while it runs only Cancel is enabled.
        /// </summary>
        public SettingUpPrinterViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
            : base(installerRootViewModel, errorViewModel, "AddPrinterFlow")
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The generic error screen, whose Back retries adding the printer here rather than
        /// leading into the connect-over-USB screens.
        /// </summary>
        protected override void DisplayErrorScreen()
        {
            base.DisplayErrorScreen();
            _errorViewModel.NextViewName = Constants.SettingUpPrinterView;
        }
        #endregion
    }
}

using RenreTix;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the system check step: runs USBWorkFlow, which checks that the printer is
    /// online and its USB driver installed. A failure shows the USB error screen; success enables
    /// Next.
    /// </summary>
    public class SystemCheckViewModel : WorkflowProgressViewModel
    {
        #region class Constructors
        /// <summary>
        /// Starts the check at once; while it runs only Cancel is enabled.
        /// </summary>
        public SystemCheckViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
            : base(installerRootViewModel, errorViewModel, "USBWorkFlow")
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Any failure shows the USB error screen.
        /// </summary>
        protected override void DisplayErrorScreen()
        {
            _errorViewModel.DisplayUSBErrorScreen();
        }
        #endregion
    }
}

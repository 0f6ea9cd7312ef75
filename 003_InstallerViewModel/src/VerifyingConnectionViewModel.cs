using System;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the verifying connection step, reached over USB after the network settings
    /// are chosen: runs EthernetWorkFlow for a wired ("Network") configuration, else WiFiWorkFlow,
    /// which write the settings to the printer's network card and verify its connection. A
    /// failure shows the matching error screen; success hands the verified address on to the
    /// printer name step and enables Next.
    /// </summary>
    public class VerifyingConnectionViewModel : WorkflowProgressViewModel
    {
        #region class Constructors
        /// <summary>
        /// Starts the verification at once; while it runs only Cancel is enabled.
        /// </summary>
        public VerifyingConnectionViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
            : base(installerRootViewModel, errorViewModel, RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network" ? "EthernetWorkFlow" : "WiFiWorkFlow")
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// A step fails when it raises the error flag or leaves a failure status; the status is
        /// checked after every step because later steps overwrite it.
        /// </summary>
        protected override bool IsFailure()
        {
            return GARNOTIXDataProvider.IsErrorOccured || IsFailureStatus(ProgressProcessModel.CurrentStatus);
        }

        /// <summary>
        /// The address the card reported becomes the address the printer is added with; a manual
        /// address wins over a Bonjour name when the printer is added.
        /// </summary>
        protected override void OnWorkflowSucceeded()
        {
            GARNOTIXDataProvider.ManualIpAddressOrHostname = Convert.ToString(GARNOTIXDataProvider.BPSIpAddress);
        }

        /// <summary>
        /// Statuses that the workflows leave on a failure without raising the error flag.
        /// </summary>
        private static bool IsFailureStatus(string status)
        {
            return status == Constants.EthernetErrorASubLine
                   || status == Constants.UnableToAcquireNetworkAddress
                   || status == Constants.UnableToEstablishConnection
                   || status == Constants.PersonalPasskeyFailure
                   || status == Constants.EnterprisePasskeyFailure;
        }

        /// <summary>
        /// Picks the error screen: first by the error code of a raised error flag, then by the
        /// status the workflow left. A raised flag with any other code falls back to the USB
        /// error, as on the wireless scan screen.
        /// </summary>
        protected override void DisplayErrorScreen()
        {
            var status = ProgressProcessModel.CurrentStatus;
            if (GARNOTIXDataProvider.IsErrorOccured && GARNOTIXDataProvider.Errorcode == Constants.ConnectionErrorCode)
            {
                _errorViewModel.DisplayConnectionErrorScreen();
            }
            else if (GARNOTIXDataProvider.IsErrorOccured && GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode)
            {
                _errorViewModel.DisplayGenericUSBError();
            }
            else if (GARNOTIXDataProvider.IsErrorOccured && GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode)
            {
                _errorViewModel.DisplayGenericResponseError();
            }
            else if (status == Constants.EthernetErrorASubLine)
            {
                _errorViewModel.DisplayEthernetErrorAScreen();
            }
            else if (status == Constants.UnableToAcquireNetworkAddress)
            {
                _errorViewModel.AquireNWAdressErrorScreen();
            }
            else if (status == Constants.UnableToEstablishConnection)
            {
                _errorViewModel.DisplayUnableToEstablishConnectionErrorAScreen();
            }
            else if (status == Constants.PersonalPasskeyFailure || status == Constants.EnterprisePasskeyFailure)
            {
                _errorViewModel.DisplayWiFiErrorBScreen();
            }
            else
            {
                _errorViewModel.DisplayGenericUSBError();
            }
        }
        #endregion
    }
}

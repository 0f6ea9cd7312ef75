using System;
using System.ComponentModel;
using System.Windows;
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
    public class VerifyingConnectionViewModel : INotifyPropertyChanged
    {
        #region Global Declarations
        public ProgressProcessModel ProgressProcessModel;
        private readonly BackgroundWorker _worker;
        private readonly ErrorViewModel _errorViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private int _progressValue;
        private string _currentStatus;
        #endregion

        #region class Constructors
        /// <summary>
        /// Starts the verification at once; while it runs only Cancel is enabled.
        /// </summary>
        public VerifyingConnectionViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            _errorViewModel = errorViewModel;
            _installerRootViewModel.VisibilityOfViews(Visibility.Visible, Visibility.Collapsed);
            _installerRootFooterViewModel.EnableDisableButtons(false, false, true);
            _worker = new BackgroundWorker
                          {
                              WorkerReportsProgress = true,
                              WorkerSupportsCancellation = true
                          };
            _worker.DoWork += WorkerDoWork;
            _worker.ProgressChanged += WorkerProgressChanged;
            _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
            // The workflow is named before the run, and the model is cleared so that StartProcess
            // builds a new one with the full step bound.
            ProgressProcessModel.CurrentWF = RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network" ? "EthernetWorkFlow" : "WiFiWorkFlow";
            RenreTixInitialization.GarnotixDataProvider.ProgressProcessModel = null;
            string output;
            int progressValue;
            RenreTixInitialization.GarnotixDataProvider.StartProcess(_worker, out output, out progressValue);
            ProgressProcessModel = RenreTixInitialization.GarnotixDataProvider.ProgressProcessModel;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Steps done so far, out of the model's 100.
        /// </summary>
        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                _progressValue = value;
                NotifyPropertyChanged("ProgressValue");
            }
        }

        /// <summary>
        /// Resource key of the workflow's current status.
        /// </summary>
        public string CurrentStatus
        {
            get { return _currentStatus; }
            set
            {
                _currentStatus = value;
                NotifyPropertyChanged("CurrentStatus");
            }
        }
        #endregion

        /// <summary>
        /// Get ButtonPanalObject
        /// </summary>
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }

        #region Private Methods
        /// <summary>
        /// Runs the workflow step by step. The first step that leaves an error flag or a failure
        /// status ends the run on the error screen for it; the status is checked after every step
        /// because later steps overwrite it.
        /// </summary>
        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var isErrorShown = false;
            try
            {
                var worker = (BackgroundWorker)sender;
                var processModel = (ProgressProcessModel)e.Argument;
                foreach (var progress in processModel)
                {
                    // Waits while the exit question holds the workers.
                    if (_installerRootViewModel.IsBackGroundHalt)
                        do
                        {
                        } while (_installerRootViewModel.IsBackGroundHalt);
                    if (GARNOTIXDataProvider.IsErrorOccured || IsFailureStatus(ProgressProcessModel.CurrentStatus))
                    {
                        _installerRootViewModel.VisibilityOfViews(Visibility.Collapsed, Visibility.Visible);
                        DisplayErrorScreen();
                        isErrorShown = true;
                        break;
                    }
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    worker.ReportProgress(progress);
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            e.Result = isErrorShown;
        }

        private void WorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressValue = e.ProgressPercentage;
            CurrentStatus = ProgressProcessModel.CurrentStatus;
        }

        /// <summary>
        /// After a clean run the address the card reported becomes the address the printer is
        /// added with, and Next goes on to the printer name step.
        /// </summary>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && !(bool)e.Result)
            {
                // A manual address wins over a Bonjour name when the printer is added.
                GARNOTIXDataProvider.ManualIpAddressOrHostname = Convert.ToString(GARNOTIXDataProvider.BPSIpAddress);
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
            }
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
        private void DisplayErrorScreen()
        {
            var status = ProgressProcessModel.CurrentStatus;
            if (GARNOTIXDataProvider.IsErrorOccured && GARNOTIXDataProvider.Errorcode == 101)
            {
                _errorViewModel.DisplayConnectionErrorScreen();
            }
            else if (GARNOTIXDataProvider.IsErrorOccured && GARNOTIXDataProvider.Errorcode == 1)
            {
                _errorViewModel.DisplayGenericUSBError();
            }
            else if (GARNOTIXDataProvider.IsErrorOccured && GARNOTIXDataProvider.Errorcode == 2)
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

        #region Public Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private Methods
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}

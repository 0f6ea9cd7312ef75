using System;
using System.ComponentModel;
using System.Windows;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the setting up Bonjour step: runs BonjourInstallationWF, which installs the
    /// bundled Bonjour when none, or an older one, is installed. Success enables Next, which goes
    /// on to the network printer setup.
    /// </summary>
    public class SettingUpBonjourViewModel : INotifyPropertyChanged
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
        /// Starts the installation at once; while it runs only Cancel is enabled.
        /// </summary>
        public SettingUpBonjourViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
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
            ProgressProcessModel.CurrentWF = "BonjourInstallationWF";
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
        /// Runs the workflow step by step; the first step that leaves an error ends the run on the
        /// error screen.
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
                    if (GARNOTIXDataProvider.IsErrorOccured)
                    {
                        _installerRootViewModel.VisibilityOfViews(Visibility.Collapsed, Visibility.Visible);
                        // As on the wireless scan screen: Errorcode 2 shows the response error, 1
                        // and any other value the USB error.
                        if (GARNOTIXDataProvider.Errorcode == 2)
                        {
                            _errorViewModel.DisplayGenericResponseError();
                        }
                        else
                        {
                            _errorViewModel.DisplayGenericUSBError();
                        }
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
        /// After a clean run Next goes on to the network printer setup.
        /// </summary>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && !(bool)e.Result)
            {
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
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

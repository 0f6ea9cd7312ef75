using System;
using System.ComponentModel;
using System.Windows;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// Base of the screens that run one workflow with a progress bar (system check, verifying
    /// connection, setting up Bonjour, setting up the printer), on the pattern of the wireless
    /// scan screen. While the workflow runs only Cancel is enabled; the first step that fails ends
    /// the run on an error screen, and a clean run enables Next.
    /// </summary>
    public class WorkflowProgressViewModel : INotifyPropertyChanged
    {
        #region Global Declarations
        public ProgressProcessModel ProgressProcessModel;
        private readonly BackgroundWorker _worker;
        protected readonly ErrorViewModel _errorViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private int _progressValue;
        private string _currentStatus;
        #endregion

        #region class Constructors
        /// <summary>
        /// Starts the workflow at once; while it runs only Cancel is enabled.
        /// </summary>
        protected WorkflowProgressViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel, string workflow)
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
            ProgressProcessModel.CurrentWF = workflow;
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
                    if (IsFailure())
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

        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && !(bool)e.Result)
            {
                OnWorkflowSucceeded();
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Whether the step just run failed: by default, when it raised the error flag.
        /// </summary>
        protected virtual bool IsFailure()
        {
            return GARNOTIXDataProvider.IsErrorOccured;
        }

        /// <summary>
        /// As on the wireless scan screen: Errorcode 2 shows the response error, 1 and any other
        /// value the USB error.
        /// </summary>
        protected virtual void DisplayErrorScreen()
        {
            if (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode)
            {
                _errorViewModel.DisplayGenericResponseError();
            }
            else
            {
                _errorViewModel.DisplayGenericUSBError();
            }
        }

        /// <summary>
        /// Runs after a clean run, before Next is enabled.
        /// </summary>
        protected virtual void OnWorkflowSucceeded()
        {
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

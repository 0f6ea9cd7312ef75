/*
 * Drives a WPF page that lists scanned wireless networks. The constructor clears the shared
 * GARNOTIXDataProvider fields for manual and enterprise network entry. It then either starts a
 * BackgroundWorker progress process to fetch the scan, when WiFiScanList is null, or reuses the
 * cached list. ParseScannedDataAndDisplay turns each scanned dictionary into a
 * NetworkScanListDetails row in GridData and swaps two grid visibilities. ChangeTheImagesSelected
 * marks the chosen row by rewriting its Privacy and Signal values, then copies that selection into
 * the provider and the root view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Collections;
using System.Collections.ObjectModel;
using RenreTix;
using RenreTix.Utilities;
using System.Globalization;
using System.Resources;

namespace InstallerViewModel
{
    public class WirelessNetworkScanViewModel : INotifyPropertyChanged
    {
        #region Global Declarations
        public ProgressProcessModel ProgressProcessModel;
        /// <summary>
        /// Created only when no cached scan list exists; on the cached path it stays null and no
        /// background work runs.
        /// </summary>
        private readonly BackgroundWorker _worker;
        private readonly ErrorViewModel _errorViewModel;
        /// <summary>
        /// Being readonly, this can still be replaced in the constructor, where it is passed as an
        /// out argument to StartProcess; the initial 100 remains only on the cached path.
        /// </summary>
        private readonly int _progressValue = 100;//HTTP request progress bar value.
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        /// <summary>
        /// Assigned only through StartProcess's out parameter; null when the cached list is used.
        /// </summary>
        private readonly string _output;
        private Visibility _grdNetworkScannedVisibility;
        private Visibility _grdNetworkScanningVisibility;
        private ObservableCollection<NetworkScanListDetails> _gridData;
        #endregion
        #region class Constructors
        /// <summary>
        /// Initialize the data context values.
        /// </summary>
        public WirelessNetworkScanViewModel(InstallerRootViewModel installerRootViewModel, ErrorViewModel errorViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            _errorViewModel = errorViewModel;
            _gridData = new ObservableCollection<NetworkScanListDetails>();
            // Shows the normal views; the error path in WorkerDoWork calls this with the arguments
            // reversed to bring up the error view.
            _installerRootViewModel.VisibilityOfViews(Visibility.Visible, Visibility.Collapsed);
            //Wireless network set to false by default
            _installerRootViewModel.IsOtherNetworkSelected = false;
            //Since we redirecting back to this page again.clean off security,SSID,EnterpriseUsername data on page refresh.
            GARNOTIXDataProvider.OtherPersonalSecurity = null;
            GARNOTIXDataProvider.OtherEnterpriseSecurity = null;
            GARNOTIXDataProvider.OtherPersonalSSID = null;
            GARNOTIXDataProvider.OtherEnterpriseSSID = null;
            GARNOTIXDataProvider.EnterpriseUserName = null;
            GARNOTIXDataProvider.EnterpriseOUserName = null;
            GARNOTIXDataProvider.OtherNetworkType = Constants.Personal;
            GARNOTIXDataProvider.EntprOCertificateAuthority = null;
            GARNOTIXDataProvider.EntprOClientCertification = null;
            GARNOTIXDataProvider.EntprOClientPrivateKey = null;
            GARNOTIXDataProvider.EntprCertificateAuthority = null;
            GARNOTIXDataProvider.EntprClientCertification = null;
            GARNOTIXDataProvider.EntprClientPrivateKey = null;
            GARNOTIXDataProvider.EnterpriseAuthenticationType = RenreTixInitialization.GlobalSettingsProvider.EnterpriseAuthenticationTypesList[0];
            GARNOTIXDataProvider.EnterprisePrivateKeyPassword = null;
            GARNOTIXDataProvider.EnterpriseOPrivateKeyPassword = null;
            GARNOTIXDataProvider.CurrentPasskeyEntered = null;
            _installerRootViewModel.FillDefaultValuesForIPFields();
            // A null list means no scan has been fetched yet, so one is started; any non-null
            // list, even an empty one, is treated as a finished scan.
            if (GARNOTIXDataProvider.WiFiScanList == null)
            {
                // The first two footer buttons stay disabled while scanning;
                // WorkerRunWorkerCompleted re-enables them with (true, true, true).
                _installerRootFooterViewModel.EnableDisableButtons(false, false, true);
                _worker = new BackgroundWorker
                              {
                                  WorkerReportsProgress = true,
                                  WorkerSupportsCancellation = true
                              };
                _worker.DoWork += WorkerDoWork;
                _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
                // Clearing the model first means the one read back after StartProcess cannot be
                // left over from an earlier scan.
                RenreTixInitialization.GarnotixDataProvider.ProgressProcessModel = null;
                RenreTixInitialization.GarnotixDataProvider.StartProcess(_worker, out _output, out _progressValue);
                ProgressProcessModel = RenreTixInitialization.GarnotixDataProvider.ProgressProcessModel;
                ProgressProcessModel.CurrentWF = "WiFiScanListWorkFlow";
                GrdNetworkScannedVisibility = Visibility.Collapsed;
                GrdNetworkScanningVisibility = Visibility.Visible;
            }
            else
            {
                // Restores the earlier row choice when returning to this page. A negative index is
                // treated as row 0 by ChangeTheImagesSelected.
                SelectedGridIndex = GARNOTIXDataProvider.CurrentSelectedWiFiList == null ? 0 : GARNOTIXDataProvider.WiFiScanList.IndexOf(GARNOTIXDataProvider.CurrentSelectedWiFiList);
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
                GrdNetworkScannedVisibility = Visibility.Visible;
                GrdNetworkScanningVisibility = Visibility.Collapsed;
                // No worker completion will fire on this path, so the cached list is parsed into
                // rows straight away.
                ParseScannedDataAndDisplay();
            }
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Set together with GrdNetworkScanningVisibility so only one of the two grids is visible
        /// at a time.
        /// </summary>
        public Visibility GrdNetworkScannedVisibility
        {
            get { return _grdNetworkScannedVisibility; }
            set
            {
                _grdNetworkScannedVisibility = value;
                NotifyPropertyChanged(@"GrdNetworkScannedVisibility");
            }
        }

        public Visibility GrdNetworkScanningVisibility
        {
            get { return _grdNetworkScanningVisibility; }
            set
            {
                _grdNetworkScanningVisibility = value;
                NotifyPropertyChanged(@"GrdNetworkScanningVisibility");
            }
        }
        /// <summary>
        /// Gets or sets the GridData
        /// </summary>
        public ObservableCollection<NetworkScanListDetails> GridData
        {
            get { return _gridData; }

            set
            {
                _gridData = value;
                NotifyPropertyChanged("GridData");
            }
        }


        /// <summary>
        /// Gets or sets an int which indicates row index selected
        /// </summary>
        public int SelectedGridIndex { get; set; }

        #endregion

        /// <summary>
        /// Get ButtonPanalObject
        /// </summary>
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            // Returns the footer built in the constructor, the same instance whose buttons this
            // class enables and disables.
            return _installerRootFooterViewModel;
        }
        #region Private Methods

        /// <summary>
        /// This method will be called when background will run.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = (BackgroundWorker)sender;
                // The argument is enumerated as a sequence of int progress steps; advancing the
                // enumeration is what moves the process forward.
                var processModel = (ProgressProcessModel)e.Argument;
                var counter = 0;
                foreach (var progress in processModel)
                {
                    // Holds this background thread in a spin loop until the root view model clears
                    // the halt flag, and only then goes on to the next step.
                    if (_installerRootViewModel.IsBackGroundHalt)
                        do
                        {
                        } while (_installerRootViewModel.IsBackGroundHalt);
                    // Checked before each step. On error the loop stops, the last step reached
                    // becomes the result, and the error view replaces the page.
                    if (GARNOTIXDataProvider.IsErrorOccured)
                    {
                        GrdNetworkScannedVisibility = Visibility.Visible;
                        GrdNetworkScanningVisibility = Visibility.Collapsed;
                        e.Cancel = true;
                        counter = progress;
                        e.Result = counter;
                        //Display error message box to user.
                        _installerRootViewModel.VisibilityOfViews(Visibility.Collapsed, Visibility.Visible);
                        // Any error code other than the response code falls back to the USB error
                        // display.
                        switch (GARNOTIXDataProvider.Errorcode)
                        {
                            case Constants.GenericUSBErrorCode:
                                _errorViewModel.DisplayGenericUSBError();
                                break;
                            case Constants.GenericResponseErrorCode:
                                _errorViewModel.DisplayGenericResponseError();
                                break;
                            default:
                                _errorViewModel.DisplayGenericUSBError();
                                break;
                        }
                        break;
                    }
                    // Cancellation is honoured only between steps, not in the middle of one.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    counter = progress;
                }
                // The result is the last progress value reached, or 0 if the sequence was empty.
                e.Result = counter;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the completion handler still runs and
                // parses whatever list exists.
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Run after _worker.DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after success, error or cancellation alike, so buttons are re-enabled and the
            // grid is parsed in every case.
            _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
            ParseScannedDataAndDisplay();
        }

        /// <summary>
        /// ParseScannedData to prepare GridData and display the same to user
        /// </summary>
        private void ParseScannedDataAndDisplay()
        {
            try
            {
                GrdNetworkScannedVisibility = Visibility.Visible;
                GrdNetworkScanningVisibility = Visibility.Collapsed;
                // With no networks found, the second footer button is disabled, which keeps the
                // user from moving on without a row.
                if (GARNOTIXDataProvider.WiFiScanList != null && GARNOTIXDataProvider.WiFiScanList.Count != 0)
                {
                    // Each entry must hold the keys Privacy, SSID and RSSI. A missing key throws,
                    // and the catch below ends the loop, leaving only the rows added so far.
                    foreach (Dictionary<string, string> currentWifiDetails in GARNOTIXDataProvider.WiFiScanList)
                    {
                        short parsedPrivacy;
                        var rowValues = new ArrayList();

                        var privacy = currentWifiDetails["Privacy"];
                        // A value that parses as a short is kept as its original string; anything
                        // else becomes 0. For example, "abc" gives 0 and "1" stays "1" for the row
                        // constructor to convert.
                        if (short.TryParse(privacy, out parsedPrivacy))
                        {
                            rowValues.Add(privacy);
                        }
                        else
                        {
                            rowValues.Add(0);
                        }
                        rowValues.Add(currentWifiDetails["SSID"]);
                        rowValues.Add(currentWifiDetails["RSSI"]);

                        // Values are passed in the order privacy, SSID, RSSI to match the row
                        // constructor. Rows are appended without clearing, which holds because
                        // each instance parses once on one of its two paths.
                        _gridData.Add(
                                     new NetworkScanListDetails(rowValues[0], rowValues[1], rowValues[2]));
                    }
                }
                else
                {
                    _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Change Icons based on selection.
        /// </summary>
        public void ChangeTheImagesSelected()
        {
            try
            {
                // An empty grid leaves the selection and the provider state untouched.
                if (GridData.Count != 0)
                {
                    short parsedPrivacy;
                    foreach (var networkScanListDetailse in GridData)
                    {
                        //Payload bug fix
                        //If Privacy = 2 Payload expects 1
                        networkScanListDetailse.Privacy = networkScanListDetailse.Privacy == 2 ? 1 : networkScanListDetailse.Privacy;
                        // Resets every row to the unselected look: Privacy 2 becomes 1, and Signal
                        // is forced negative, so 65 becomes "-65" and then -65, while -65 stays as
                        // it is.
                        networkScanListDetailse.Signal = Convert.ToInt16(networkScanListDetailse.Signal.ToString(CultureInfo.InvariantCulture).Contains(Constants.Hyphen)
                       ? networkScanListDetailse.Signal
                       : Convert.ToInt16(Constants.Hyphen + networkScanListDetailse.Signal));

                    }

                    // A negative index selects row 0. An index past the end makes the indexer
                    // throw, and the catch below logs it.
                    var index = SelectedGridIndex < 0 ? 0 : SelectedGridIndex;

                    // Marks the chosen row with Privacy 2 and a positive Signal, so -65 becomes
                    // "65" and then 65. A Signal of 0 looks the same whether selected or not.
                    GridData[index].Privacy = GridData[index].Privacy == 1 ? 2 : GridData[index].Privacy;
                    GridData[index].Signal = Convert.ToInt16(GridData[index].Signal.ToString(CultureInfo.InvariantCulture).Contains(Constants.Hyphen)
                        ? Convert.ToInt16(GridData[index].Signal.ToString(CultureInfo.InvariantCulture).Substring(1))
                        : GridData[index].Signal);


                    // Uses the grid index in WiFiScanList, relying on GridData rows being in list
                    // order as ParseScannedDataAndDisplay builds them.
                    GARNOTIXDataProvider.CurrentSelectedWiFiList = (Dictionary<string, string>)GARNOTIXDataProvider.WiFiScanList[index];
                    // A numeric Privacy string is converted to a number and then to bool, so "1"
                    // gives true and "0" gives false. An empty or non-numeric value falls back to
                    // Constants.Zero.
                    _installerRootViewModel.SelectedWiFiPrivacy = Convert.ToBoolean(Convert.ToInt16(!string.IsNullOrEmpty(GARNOTIXDataProvider.CurrentSelectedWiFiList["Privacy"]) && short.TryParse(GARNOTIXDataProvider.CurrentSelectedWiFiList["Privacy"], out parsedPrivacy) ? GARNOTIXDataProvider.CurrentSelectedWiFiList["Privacy"] : Constants.Zero.ToString()));
                    // Requires a "Network" key in the selected entry; if it is missing the lookup
                    // throws and the catch logs it.
                    _installerRootViewModel.SelectedtNetworkType = GARNOTIXDataProvider.CurrentSelectedWiFiList["Network"];
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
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
            // Skips raising the event when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        // Store the data on the tiles
        public class NetworkScanListDetails : INotifyPropertyChanged
        {
            private string _networkName;
            private int _privacy;
            private int _signal;

            /// <summary>
            /// Accepts strings or numbers. Privacy must convert to an unsigned 16-bit value, while
            /// Signal converts to a signed one, so "-70" is accepted.
            /// </summary>
            public NetworkScanListDetails(object privacy, object networkName, object signal)
            {
                NetworkName = networkName.ToString();
                Privacy = Convert.ToUInt16(privacy);//Convert string to int16
                Signal = Convert.ToInt16(signal);
            }
            public int Signal
            {
                get { return _signal; }
                set
                {
                    _signal = value;
                    NotifyPropertyChanged("Signal");
                }
            }
            public int Privacy
            {
                get { return _privacy; }
                set
                {
                    _privacy = value;
                    NotifyPropertyChanged("Privacy");
                }
            }

            public string NetworkName
            {
                get { return _networkName; }
                set
                {
                    _networkName = value;
                    NotifyPropertyChanged("NetworkName");
                }
            }
            /// <summary>
            /// Same pattern as the outer NotifyPropertyChanged, but it raises the row's own event.
            /// </summary>
            private void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }
        #endregion
    }
}

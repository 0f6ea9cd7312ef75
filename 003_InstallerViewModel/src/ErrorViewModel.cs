/*
 * Backs a single error screen whose headline, sub line, up to three message lines and note,
 * together with their visibilities, are refilled by one of several Display methods. Each method
 * assigns strings and Visibility values through the notifying setters. It picks a current and next
 * view name from Constants, in some cases by the selected configuration type or the Windows
 * version. It then sets the footer to Back and Cancel enabled with Next disabled. No method resets
 * every property, so anything one call leaves unset keeps its value from an earlier call, usually
 * hidden behind a Collapsed visibility.
 */
using RenreTix;
using RenreTix.Utilities;
using System.ComponentModel;
using System.Windows;

namespace InstallerViewModel
{
    public class ErrorViewModel : INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Public

        /// <summary>
        /// Builds the footer but sets no button state; the root model only learns of this footer's
        /// buttons once a Display method calls EnableDisableButtons.
        /// </summary>
        public ErrorViewModel(InstallerRootViewModel installerRootViewModel)
        {

           _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
        }

        #endregion

        #region Properies

        /// <summary>
        /// NextViewName and CurrentViewName are plain string holders that the Display methods fill
        /// with Constants view names; nothing in this class reads them back.
        /// </summary>
        public string NextViewName
        {
            get { return _nextViewName; }
            set
            {
                _nextViewName = value;
                NotifyPropertyChanged("NextViewName");
            }
        }

        public string CurrentViewName
        {
            get { return _currentViewName; }
            set
            {
                _currentViewName = value;
                NotifyPropertyChanged("CurrentViewName");
            }
        }

        public string ErrorHeadLine
        {
            get
            {
                return _errorHeadLine;
            }
            set
            {
                _errorHeadLine = value;
                NotifyPropertyChanged("ErrorHeadLine");
            }
        }
        public string ErrorSubLine
        {
            get
            {
                return _errorSubLine;
            }
            set
            {
                _errorSubLine = value;
                NotifyPropertyChanged("ErrorSubLine");
            }
        }

        public string ErrorMessageLine1
        {
            get
            {
                return _errorMessageLine1;
            }
            set
            {
                _errorMessageLine1 = value;
                NotifyPropertyChanged("ErrorMessageLine1");
            }
        }

        public string ErrorMessageLine2
        {
            get
            {
                return _errorMessageLine2;
            }
            set
            {
                _errorMessageLine2 = value;
                NotifyPropertyChanged("ErrorMessageLine2");
            }
        }

        public string ErrorMessageLine3
        {
            get
            {
                return _errorMessageLine3;
            }
            set
            {
                _errorMessageLine3 = value;
                NotifyPropertyChanged("ErrorMessageLine3");
            }
        }

        public string ErrorNote
        {
            get
            {
                return _errorNote;
            }
            set
            {
                _errorNote = value;
                NotifyPropertyChanged("ErrorNote");
            }
        }

        public Visibility ErrorNoteVisibility
        {
            get
            {
                return _errorNoteVisibility;
            }
            set
            {
                _errorNoteVisibility = value;
                NotifyPropertyChanged("ErrorNoteVisibility");
            }
        }

        /// <summary>
        /// No Display method here sets this property, so it keeps Visibility.Visible, the enum's
        /// zero value, unless it is assigned from outside.
        /// </summary>
        public Visibility ErrorMessage1ImageVisibility
        {
            get
            {
                return _errorMessage1ImageVisibility;
            }
            set
            {
                _errorMessage1ImageVisibility = value;
                NotifyPropertyChanged("ErrorMessage1ImageVisibility");
            }
        }

        public Visibility ErrorMessage2ImageVisibility
        {
            get
            {
                return _errorMessage2ImageVisibility;
            }
            set
            {
                _errorMessage2ImageVisibility = value;
                NotifyPropertyChanged("ErrorMessage2ImageVisibility");
            }
        }

        public Visibility ErrorMessage3ImageVisibility
        {
            get
            {
                return _errorMessage3ImageVisibility;
            }
            set
            {
                _errorMessage3ImageVisibility = value;
                NotifyPropertyChanged("ErrorMessage3ImageVisibility");
            }
        }

        public Visibility ErrorMessage2Visibility
        {
            get
            {
                return _errorMessage2Visibility;
            }
            set
            {
                _errorMessage2Visibility = value;
                NotifyPropertyChanged("ErrorMessage2Visibility");
            }
        }

        public Visibility ErrorMessage3Visibility
        {
            get
            {
                return _errorMessage3Visibility;
            }
            set
            {
                _errorMessage3Visibility = value;
                NotifyPropertyChanged("ErrorMessage3Visibility");
            }
        }
        #endregion
        #region Public Methods
        #endregion
        #region Private methods

        #endregion
        #region Implements
        /// <summary>
        /// Every setter calls this once, so one Display call raises a burst of events, and bindings
        /// can see in-between states such as the note collapsed and then shown again.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Get and Set Properties
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #region Variables
        /// <summary>
        /// Per-screen footer instance exposed through GetButtonPanalObject; within this class its
        /// buttons change only through the Display methods.
        /// </summary>
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private string _nextViewName;
       
        private string _currentViewName;
        private string _errorMessageLine3;

        private string _errorMessageLine2;

        private string _errorMessageLine1;

        private string _errorSubLine;

        private string _errorHeadLine;


        private string _errorNote;

        private Visibility _errorNoteVisibility;

        private Visibility _errorMessage3Visibility;

        private Visibility _errorMessage2Visibility;
        private Visibility _errorMessage1ImageVisibility;

        private Visibility _errorMessage2ImageVisibility;

        private Visibility _errorMessage3ImageVisibility;

        private readonly InstallerRootViewModel _installerRootViewModel;

        #endregion
        #endregion

        /// <summary>
        /// USB failure: all three message lines and their images are shown, and both view names are
        /// set to the system check view.
        /// </summary>
        internal void DisplayUSBErrorScreen()
        {
            // The strings assigned in these methods go to the bound properties as they are; this
            // class neither formats nor translates them.
            ErrorHeadLine = "Check_Printer_Status_Failed";
            ErrorSubLine = "USB_Error_Header";
            ErrorMessageLine1 = "USB_Error_Message1";
            ErrorMessageLine2 = "USB_Error_Message2";
            ErrorMessageLine3 = "Click_Back_To_Try_Again";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Visible;
            ErrorMessage3Visibility = Visibility.Visible;
            ErrorMessage3ImageVisibility = Visibility.Visible;
			CurrentViewName = Constants.SystemCheckView;
            NextViewName = Constants.SystemCheckView;
            // Collapsed first so the note is hidden by default. It gets its text and is shown only
            // when CurentWindowsOS equals neither Windows_7 nor WindowsVista; on those two, any
            // earlier ErrorNote text is kept but stays hidden.
            ErrorNoteVisibility = Visibility.Collapsed;
             if (RenreTixInitialization.GlobalSettingsProvider.CurentWindowsOS != Constants.Windows_7 
                     && RenreTixInitialization.GlobalSettingsProvider.CurentWindowsOS != Constants.WindowsVista)
             {
                    ErrorNote = "USB_Error_Note";
                    ErrorNoteVisibility = Visibility.Visible;
             }
            // Arguments are back, next, cancel; every Display method in this class ends with this
            // same (true, false, true).
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
        }



        /// <summary>
        /// Sets the sub line and note for both cases, then branches on SelectedConfigType. The test
        /// is an exact, case-sensitive match with "Network", so any other value, null included,
        /// takes the wireless branch.
        /// </summary>
        internal void DisplayConnectionErrorScreen()
        {

            ErrorSubLine = "Connection_Error_Header";
            ErrorMessage3Visibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
            ErrorNote = "Connection_Error_Note";
			CurrentViewName = Constants.VerifyingConnectionView;
            ErrorNoteVisibility = Visibility.Visible;
            

            if (RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network")
            {
                ErrorMessage2Visibility = Visibility.Visible;
                ErrorMessage2ImageVisibility = Visibility.Visible;
                ErrorHeadLine = "Verifying_Ethernet_Connection_Failed";
                ErrorMessageLine1 = "Ethernet_Error_Message1";
                ErrorMessageLine2 = "Click_Back_To_Try_Again";
                NextViewName = Constants.SelectNetworkAddressTypeView;
            }
            else
            {
                ErrorHeadLine = "Verifying_Wireless_Connection_Failed";
                ErrorMessageLine1 = "WiFi_Error_Message_Line";
                // The wireless branch assigns no ErrorMessageLine2, so earlier line-2 text is kept
                // but hidden.
                ErrorMessage2Visibility = Visibility.Collapsed;
                ErrorMessage2ImageVisibility = Visibility.Collapsed;
                NextViewName = Constants.WirelessNetworkScanView;
            }
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
        }

        internal void DisplayEthernetErrorAScreen()
        {
            ErrorHeadLine = "Verifying_Ethernet_Connection_Failed";
            ErrorSubLine = "Ethernet_ErrorA_Header";
            ErrorMessageLine1 = "Ethernet_ErrorA_Message1";
            ErrorMessageLine2 = "Click_Back_To_Try_Again";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Visible;
            ErrorMessage3Visibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
			CurrentViewName = Constants.VerifyingConnectionView;
			NextViewName = Constants.VerifyingConnectionView;
            ErrorNoteVisibility = Visibility.Collapsed;
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
            
        }

        /// <summary>
        /// Only the headline depends on SelectedConfigType, choosing the ethernet or wireless text;
        /// the sub line, message and next view (the network address type view) are the same in both
        /// cases.
        /// </summary>
        internal void AquireNWAdressErrorScreen()
        {
            ErrorHeadLine = (RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network") ? "Verifying_Ethernet_Connection_Failed" : "Verifying_Wireless_Connection_Failed";
            ErrorSubLine = "Ethernet_ErrorB_Header";
            ErrorMessageLine1 = "Ethernet_ErrorB_Message1";
            ErrorMessageLine2 = "Click_Back_To_Try_Again";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Visible;
            ErrorMessage3Visibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
            CurrentViewName = Constants.VerifyingConnectionView;
			NextViewName = Constants.SelectNetworkAddressTypeView;
            ErrorNoteVisibility = Visibility.Collapsed;
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);

        }

        /// <summary>
        /// Unlike the generic USB error, this one sets a note and shows it.
        /// </summary>
        internal void DisplayGenericResponseError()
        {
            ErrorHeadLine = "Generic_Error_Header";
            ErrorSubLine = "Generic_Response_Error_Sub_Line";
            ErrorMessageLine1 = "Generic_Response_Error_Message_Line1";
            ErrorMessageLine2 = "Click_Back_To_Try_Again";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Visible;
            ErrorNote = "Generic_Response_Error_Note";
            ErrorMessage3Visibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
            // Both view names follow SelectedConfigType: "Network" gives VerifyingConnectionView
            // and then SelectNetworkAddressTypeView; any other value gives
            // WirelessNetworkSettingView and then RequirementCheckView.
            CurrentViewName = RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network" ? Constants.VerifyingConnectionView : Constants.WirelessNetworkSettingView;
			NextViewName = RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network" ? Constants.SelectNetworkAddressTypeView : Constants.RequirementCheckView;
            ErrorNoteVisibility = Visibility.Visible;
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);

        }

        /// <summary>
        /// Same layout and view-name choice as DisplayGenericResponseError, but with USB texts and
        /// the note hidden; ErrorNote is not assigned, so an earlier note text is kept.
        /// </summary>
        internal void DisplayGenericUSBError()
        {
            ErrorHeadLine = "Generic_Error_Header";
            ErrorSubLine = "Generic_USB_Error_Sub_Line";
            ErrorMessageLine1 = "Generic_USB_Error_Message_Line1";
            ErrorMessageLine2 = "Click_Back_To_Try_Again";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Visible;
            ErrorMessage3Visibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
            CurrentViewName = RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network" ? Constants.VerifyingConnectionView : Constants.WirelessNetworkSettingView;
			NextViewName = RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "Network" ? Constants.SelectNetworkAddressTypeView : Constants.RequirementCheckView;
            ErrorNoteVisibility = Visibility.Collapsed;
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);


        }

        internal void DisplayUnableToEstablishConnectionErrorAScreen()
        {
            ErrorHeadLine = "Verifying_Wireless_Connection_Failed";
            ErrorSubLine = "Unable_To_Establish_Connection";
            ErrorMessageLine1 = "Click_Back_and_Check";
            ErrorMessageLine2 = "WiFi_ErrorAMessage_Line";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Visible;
            ErrorMessage3Visibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
            CurrentViewName = Constants.WirelessNetworkSettingView;
            NextViewName = Constants.WiFiNetworkSettingsView;
            ErrorNoteVisibility = Visibility.Collapsed;
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
        }

        internal void DisplayWiFiErrorBScreen()
        {
            ErrorHeadLine = "Verifying_Wireless_Connection_Failed";
            ErrorSubLine = "WiFi_ErrorB_SubLine";
            ErrorMessageLine1 = "WiFi_ErrorB_Message_Line";
            ErrorMessageLine2 = "WiFi_ErrorBMessage_Line1";
            ErrorMessageLine3 = "WiFi_ErrorBMessage_Line2";
            ErrorMessage2Visibility = Visibility.Visible;
            ErrorMessage3Visibility = Visibility.Visible;
            ErrorMessage2ImageVisibility = Visibility.Collapsed;
            ErrorMessage3ImageVisibility = Visibility.Collapsed;
            CurrentViewName = Constants.WirelessNetworkSettingView;
            NextViewName = Constants.WiFiNetworkSettingsView;
            ErrorNoteVisibility = Visibility.Collapsed;
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
        }
    }
}

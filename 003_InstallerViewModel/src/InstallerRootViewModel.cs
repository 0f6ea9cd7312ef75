using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MvvmFramework.Command;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// The wizard's one root view model, created once by App. It holds the root window's button
    /// flags (written through by each screen's InstallerRootFooterViewModel), which of screen and
    /// ErrorView shows, and the navigation. The root window shows the screen named by
    /// CurrentViewName, creating a new instance of Constants.Usercontrolspath + name each time.
    ///
    /// Navigation API for the screen view models:
    /// - GoToView(name): enter a screen that Next does not reach, remembering the current one for
    ///   Back: AboutBonjourView from BonjourPrintServicesView, EnterIPAddressView ("add manually")
    ///   and ConnectUSBCableView ("Connect printer to network") from SetupNetworkPrinterView.
    /// - MoveNext() (Next and Install buttons): the next screen of ActiveScreensList
    ///   (Constants.USBScreensList for SelectedConfigType "USB", else Constants.NetworkScreensList),
    ///   with these turns: EnterIPAddressView is only entered with GoToView;
    ///   BonjourPrintServicesView → SettingUpBonjourView come before SetupNetworkPrinterView when
    ///   the printer supports Bonjour and Bonjour is missing; on a network config type,
    ///   ConnectUSBCableView → SystemCheckView → SelectNetworkAddressTypeView ("Network") or
    ///   RequirementCheckView → WirelessNetworkScanView → WiFiNetworkSettingsView ("WiFi") →
    ///   VerifyingConnectionView → NameYourPrinterView, then on down the list.
    /// - MoveBack() (Back button): the screen shown before this one; while ErrorView shows, the
    ///   ErrorViewModel's NextViewName.
    /// - VisibilityOfViews(screen, error): show the current screen or ErrorView.
    /// </summary>
    public class InstallerRootViewModel : INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Variables
        private const string ConnectUSBCableView = "ConnectUSBCableView";
        private const string EnterIPAddressView = "EnterIPAddressView";
        private const string NameYourPrinterView = "NameYourPrinterView";
        private const string SettingUpBonjourView = "SettingUpBonjourView";

        /// <summary>
        /// The screens shown before the current one, for Back.
        /// </summary>
        private readonly List<string> _history = new List<string>();
        private readonly InstallerRootFooterViewModel _rootFooterViewModel;
        private readonly ICommand _cmdNext;
        private readonly ICommand _cmdBack;
        private string _currentViewName;
        private Visibility _screenVisibility = Visibility.Visible;
        private Visibility _errorVisibility = Visibility.Collapsed;
        private bool _isBackEnabled;
        private bool _isBackVisible;
        private bool _isNextEnabled;
        private bool _isNextVisible;
        private bool _isCancelVisible;
        private bool _isInstallVisible;
        private bool _isFinishEnabled;
        /// <summary>
        /// Volatile, because workers spin on it while the exit question is open.
        /// </summary>
        private volatile bool _isBackGroundHalt;
        #endregion

        #region Initialize
        public InstallerRootViewModel()
        {
            // Reads Config.xml, fills the screen lists and the settings the screens read.
            new RenreTixInitialization(Constants.InstallerRootViewModel);
            _rootFooterViewModel = new InstallerRootFooterViewModel(this);
            _cmdNext = new RelayCommand(MoveNext);
            _cmdBack = new RelayCommand(MoveBack);
        }
        #endregion

        #region Properies
        /// <summary>
        /// The ErrorView's view model; App sets it once ErrorView is created.
        /// </summary>
        public ErrorViewModel ErrorViewModel { get; set; }

        /// <summary>
        /// Looks up a text of the installer's resources by key; App sets it.
        /// </summary>
        public Func<string, string> ResourceText { get; set; }

        public ICommand CommandNext
        {
            get { return _cmdNext; }
        }

        public ICommand CommandBack
        {
            get { return _cmdBack; }
        }

        /// <summary>
        /// Cancel and Finish close through the footer's CommandClose.
        /// </summary>
        public ICommand CommandClose
        {
            get { return _rootFooterViewModel.CommandClose; }
        }

        public List<string> ActiveScreensList
        {
            get
            {
                return RenreTixInitialization.GlobalSettingsProvider.SelectedConfigType == "USB"
                    ? Constants.USBScreensList : Constants.NetworkScreensList;
            }
        }

        public string CurrentViewName
        {
            get { return _currentViewName; }
        }

        public Visibility ScreenVisibility
        {
            get { return _screenVisibility; }
            set { _screenVisibility = value; NotifyPropertyChanged("ScreenVisibility"); }
        }

        public Visibility ErrorVisibility
        {
            get { return _errorVisibility; }
            set { _errorVisibility = value; NotifyPropertyChanged("ErrorVisibility"); }
        }

        public bool IsBackEnabled
        {
            get { return _isBackEnabled; }
            set { _isBackEnabled = value; NotifyPropertyChanged("IsBackEnabled"); }
        }

        public bool IsBackVisible
        {
            get { return _isBackVisible; }
            set { _isBackVisible = value; NotifyPropertyChanged("IsBackVisible"); }
        }

        public bool IsNextEnabled
        {
            get { return _isNextEnabled; }
            set { _isNextEnabled = value; NotifyPropertyChanged("IsNextEnabled"); }
        }

        public bool IsNextVisible
        {
            get { return _isNextVisible; }
            set { _isNextVisible = value; NotifyPropertyChanged("IsNextVisible"); }
        }

        public bool IsCancelVisible
        {
            get { return _isCancelVisible; }
            set { _isCancelVisible = value; NotifyPropertyChanged("IsCancelVisible"); }
        }

        /// <summary>
        /// Install stands in for Next where a screen's footer shows it.
        /// </summary>
        public bool IsInstallVisible
        {
            get { return _isInstallVisible; }
            set { _isInstallVisible = value; NotifyPropertyChanged("IsInstallVisible"); }
        }

        public bool IsFinishEnabled
        {
            get { return _isFinishEnabled; }
            set { _isFinishEnabled = value; NotifyPropertyChanged("IsFinishEnabled"); }
        }

        /// <summary>
        /// While true, running workers wait (set while the exit question is open).
        /// </summary>
        public bool IsBackGroundHalt
        {
            get { return _isBackGroundHalt; }
            set { _isBackGroundHalt = value; }
        }

        public bool IsOtherNetworkSelected { get; set; }

        public bool SelectedWiFiPrivacy { get; set; }

        public string SelectedtNetworkType { get; set; }
        #endregion

        #region Public Methods
        public void VisibilityOfViews(Visibility screen, Visibility error)
        {
            ScreenVisibility = screen;
            ErrorVisibility = error;
        }

        /// <summary>
        /// Back to DHCP with no static address: clears the address fields that the wired setup
        /// screen (SelectNetworkAddressType) writes and the Ethernet and Wi-Fi workflows read.
        /// </summary>
        public void FillDefaultValuesForIPFields()
        {
            GARNOTIXDataProvider.IsPCDHCPEnabled = true;
            GARNOTIXDataProvider.PCIpAddress = null;
            GARNOTIXDataProvider.PCSubnetMask = null;
            GARNOTIXDataProvider.PCGateway = null;
            GARNOTIXDataProvider.PCPrimaryDNSServer = null;
            GARNOTIXDataProvider.PCSecondaryDNSServer = null;
        }

        /// <summary>
        /// Shows the first screen of the list; App calls it once the root window is up.
        /// </summary>
        public void Start()
        {
            ShowView(ActiveScreensList[0]);
        }

        public void GoToView(string viewName)
        {
            _history.Add(_currentViewName);
            ShowView(viewName);
        }

        public void MoveNext()
        {
            GoToView(NextViewOf(_currentViewName));
        }

        public void MoveBack()
        {
            string target = ErrorVisibility == Visibility.Visible && ErrorViewModel != null
                ? ErrorViewModel.NextViewName
                : (_history.Count > 0 ? _history[_history.Count - 1] : _currentViewName);
            // Forgets the screens shown after the target, so Back from it goes on from there.
            int index = _history.LastIndexOf(target);
            if (index >= 0)
            {
                _history.RemoveRange(index, _history.Count - index);
            }
            ShowView(target);
        }
        #endregion

        #region Private methods
        private string NextViewOf(string viewName)
        {
            var settings = RenreTixInitialization.GlobalSettingsProvider;
            bool isUSB = settings.SelectedConfigType == "USB";
            bool isWired = settings.SelectedConfigType == "Network";
            if (viewName == Constants.BonjourPrintServicesView) return SettingUpBonjourView;
            if (viewName == SettingUpBonjourView) return Constants.SetupNetworkPrinterView;
            // Connect the printer to a network over USB, entered from SetupNetworkPrinterView.
            if (!isUSB)
            {
                if (viewName == ConnectUSBCableView) return Constants.SystemCheckView;
                if (viewName == Constants.SystemCheckView) return isWired ? Constants.SelectNetworkAddressTypeView : Constants.RequirementCheckView;
                if (viewName == Constants.RequirementCheckView) return Constants.WirelessNetworkScanView;
                if (viewName == Constants.WirelessNetworkScanView) return Constants.WiFiNetworkSettingsView;
                if (viewName == Constants.SelectNetworkAddressTypeView || viewName == Constants.WiFiNetworkSettingsView) return Constants.VerifyingConnectionView;
                if (viewName == Constants.VerifyingConnectionView) return NameYourPrinterView;
            }
            var screens = ActiveScreensList;
            int index = Math.Min(screens.IndexOf(viewName) + 1, screens.Count - 1);
            if (screens[index] == EnterIPAddressView)
            {
                index++;
            }
            if (screens[index] == Constants.SetupNetworkPrinterView && settings.PrinterSupportsBonjour && !settings.IsBonjourInstalled)
            {
                return Constants.BonjourPrintServicesView;
            }
            return screens[index];
        }

        /// <summary>
        /// Resets the button flags to a new footer's state (Back, Next and Cancel on, Install and
        /// Finish off), then names the screen; the root window creates it, and its view model
        /// sets the flags it needs.
        /// </summary>
        private void ShowView(string viewName)
        {
            IsBackEnabled = IsBackVisible = IsNextEnabled = IsNextVisible = IsCancelVisible = true;
            IsInstallVisible = IsFinishEnabled = false;
            VisibilityOfViews(Visibility.Visible, Visibility.Collapsed);
            _currentViewName = viewName;
            NotifyPropertyChanged("ActiveScreensList");
            NotifyPropertyChanged("CurrentViewName");
        }
        #endregion

        #region Implements
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MvvmFramework.Command;
using PrintEngine.Common;
using PrintersDiscovery;
using RenreTix;
using RenreTix.Utilities;
using Constants = RenreTix.Utilities.Constants;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the network printer setup step: lists the Syranex network printers that
    /// discovery finds. Choosing one enables Next, which goes on to the printer name step; the
    /// printer can also be added by address, or first be connected to a network over USB.
    /// </summary>
    public class SetupNetworkPrinterViewModel : INotifyPropertyChanged
    {
        #region Global Declarations
        private const string EnterIPAddressView = "EnterIPAddressView";
        private const string ConnectUSBCableView = "ConnectUSBCableView";

        /// <summary>
        /// The discovery services run for the whole program, so they are started only once.
        /// </summary>
        private static bool _isDiscoveryStarted;

        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly ICommand _cmdRefresh;
        private readonly ICommand _cmdAddPrinterManually;
        private readonly ICommand _cmdConnectPrinterToNetwork;
        private List<PrinterNameWithContext> _printers = new List<PrinterNameWithContext>();
        private List<string> _discoveredPrinters = new List<string>();
        private int _selectedPrinterIndex = -1;
        #endregion

        #region class Constructors
        /// <summary>
        /// Starts discovery with PrinterData.xml on the first visit and lists what it has found.
        /// Next stays disabled until a printer is chosen.
        /// </summary>
        public SetupNetworkPrinterViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            _installerRootViewModel.VisibilityOfViews(Visibility.Visible, Visibility.Collapsed);
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
            _cmdRefresh = new RelayCommand(Refresh);
            _cmdAddPrinterManually = new RelayCommand(OnAddPrinterManually);
            _cmdConnectPrinterToNetwork = new RelayCommand(OnConnectPrinterToNetwork);
            if (!_isDiscoveryStarted)
            {
                // False when PrinterData.xml can't be read, so the next visit tries again.
                _isDiscoveryStarted = DiscoveryServiceMethodManager.StartPrinterDiscoveryServices(null);
            }
            Refresh();
        }
        #endregion

        #region Public Properties
        public ICommand CommandRefresh
        {
            get { return _cmdRefresh; }
        }

        public ICommand CommandAddPrinterManually
        {
            get { return _cmdAddPrinterManually; }
        }

        public ICommand CommandConnectPrinterToNetwork
        {
            get { return _cmdConnectPrinterToNetwork; }
        }

        /// <summary>
        /// The Bonjour service names of the printers found, in discovery order.
        /// </summary>
        public List<string> DiscoveredPrinters
        {
            get { return _discoveredPrinters; }
            set
            {
                _discoveredPrinters = value;
                NotifyPropertyChanged("DiscoveredPrinters");
            }
        }

        /// <summary>
        /// Choosing a printer makes it the one to add, by its Bonjour name, and enables Next; -1
        /// means none is chosen.
        /// </summary>
        public int SelectedPrinterIndex
        {
            get { return _selectedPrinterIndex; }
            set
            {
                _selectedPrinterIndex = value;
                NotifyPropertyChanged("SelectedPrinterIndex");
                if (_selectedPrinterIndex >= 0 && _selectedPrinterIndex < _printers.Count)
                {
                    GARNOTIXDataProvider.SelectedBonjourName = BonjourNameOf(_printers[_selectedPrinterIndex]);
                    // An address entered before would otherwise win over the chosen printer.
                    GARNOTIXDataProvider.ManualIpAddressOrHostname = null;
                    _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
                }
                else
                {
                    _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
                }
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
        /// Lists the network printers discovery knows now; the choice starts over.
        /// </summary>
        private void Refresh()
        {
            try
            {
                _printers = DiscoveryConnector.EnumSyranexDirectPrintPrinters(DiscoveryConnector.PrintersType.OnlyNetwork);
                DiscoveredPrinters = _printers.Select(printer => ((INetworkPrinterDiscoveryInfo)printer).NetworkServicePortionOfPrinterName ?? printer.PrinterName).ToList();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            SelectedPrinterIndex = -1;
        }

        private void OnAddPrinterManually()
        {
            _installerRootViewModel.GoToView(EnterIPAddressView);
        }

        /// <summary>
        /// Connecting the printer to a network goes over USB: connect the cable, check the
        /// system, then set up the wired or wireless network.
        /// </summary>
        private void OnConnectPrinterToNetwork()
        {
            _installerRootViewModel.GoToView(ConnectUSBCableView);
        }

        /// <summary>
        /// The printer's Bonjour host name without the ".local" domain, which is added again when
        /// the printer's port is made.
        /// </summary>
        private static string BonjourNameOf(PrinterNameWithContext printer)
        {
            var hostName = ((INetworkPrinterDiscoveryInfo)printer).HostName.TrimEnd('.');
            return hostName.EndsWith(Constants.LocalString, StringComparison.OrdinalIgnoreCase)
                       ? hostName.Substring(0, hostName.Length - Constants.LocalString.Length)
                       : hostName;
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

/*
 * Holds a manually typed address or hostname and writes each new value through to the static data
 * provider as soon as it is set. The footer starts with Next disabled. Each assignment then
 * enables Next if the provider takes the value, or disables it if storing throws, so Next always
 * reflects the outcome of the last save attempt. Back and Cancel stay enabled the whole time.
 */
using RenreTix;
using RenreTix.Utilities;
using System;
using System.ComponentModel;

namespace InstallerViewModel
{
    public class EnterIPAddressViewModel : INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properies
        public string ManualIPAddressOrHostname
        {
            get
            {
                return _manualIPAddressOrHostname;
            }
            set
            {
                // The field is set before the save, so the getter returns the new text even when
                // the save fails and Next is turned off.
                _manualIPAddressOrHostname = value;
                SaveManualHostnameOrIpAddressToSettingsProvider(_manualIPAddressOrHostname);
                NotifyPropertyChanged("ManualIPAddressOrHostname");
            }
        }
        #endregion

        #region Initialize

        public EnterIPAddressViewModel(InstallerRootViewModel installerRootViewModel)
        {
           _installerRootViewModel = installerRootViewModel;
           _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
           // Arguments are back, next, cancel: Next stays off until a value has been stored.
           _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
            
         

        }
        #endregion
        #region Public Methods

        #endregion

        #region Private methods

        private void SaveManualHostnameOrIpAddressToSettingsProvider(string value)
        {
            try
            {
                // Any value the provider stores without throwing enables Next, with no check here
                // on its content or length.
                GARNOTIXDataProvider.ManualIpAddressOrHostname = null;
                GARNOTIXDataProvider.ManualIpAddressOrHostname = value;
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true );
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the setter still goes on to raise its
                // change notification.
                GARNOTIXLog.WriteErrorLog(e);
                _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
            }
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
        #region Get and Set Properties
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #region Variables

        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;

        private readonly InstallerRootViewModel _installerRootViewModel;
        private string _manualIPAddressOrHostname;
        #endregion
        #endregion
    }
}

using RenreTix;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the printer name step. The name becomes part of the printer that
    /// AddPrinterFlow adds ("driver_name").
    /// </summary>
    public class NameYourPrinterViewModel
    {
        #region Variables
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        #endregion

        #region Initialize
        public NameYourPrinterViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            // A name given before is kept; Next needs a name.
            PrinterName = GARNOTIXDataProvider.UserDefinedPrinterName;
        }
        #endregion

        #region Properies
        public string PrinterName
        {
            get { return GARNOTIXDataProvider.UserDefinedPrinterName; }
            set
            {
                GARNOTIXDataProvider.UserDefinedPrinterName = value;
                _installerRootFooterViewModel.EnableDisableButtons(true, !string.IsNullOrWhiteSpace(value), true);
            }
        }
        #endregion

        #region Get and Set Properties
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using RenreTix;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the printer model step. Each row of Config.xml's PrintersList holds, in
    /// order: name, driver name, INF file name, supports network, supports Bonjour.
    /// </summary>
    public class SelectYourPrinterModelViewModel
    {
        #region Variables
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private int _selectedPrinterIndex = -1;
        #endregion

        #region Initialize
        public SelectYourPrinterModelViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            // Next stays disabled until a printer is chosen; a printer chosen before stays chosen.
            _installerRootFooterViewModel.EnableDisableButtons(true, false, true);
            PrinterNames = PrintersData.Select(row => row[0]).ToList();
            SelectedPrinterIndex = PrinterNames.IndexOf(RenreTixInitialization.GlobalSettingsProvider.InstallPrinterName);
        }
        #endregion

        #region Properies
        public List<string> PrinterNames { get; private set; }

        /// <summary>
        /// Copies the chosen row into the settings the driver install and the later screens read.
        /// </summary>
        public int SelectedPrinterIndex
        {
            get { return _selectedPrinterIndex; }
            set
            {
                _selectedPrinterIndex = value;
                if (value < 0)
                {
                    return;
                }
                var row = PrintersData[value];
                var settings = RenreTixInitialization.GlobalSettingsProvider;
                settings.InstallPrinterName = row[0];
                settings.InstallDriverName = row[1];
                settings.InstallInfFileName = row[2];
                settings.PrinterSupportsNetwork = Convert.ToBoolean(row[3]);
                settings.PrinterSupportsBonjour = Convert.ToBoolean(row[4]);
                _installerRootFooterViewModel.EnableDisableButtons(true, true, true);
            }
        }

        private static List<List<string>> PrintersData
        {
            get { return RenreTixInitialization.GlobalSettingsProvider.PrintersData; }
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

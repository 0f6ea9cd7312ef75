/*
 * Creates a page view model that shares the root view model held by App and the error view model
 * held by ErrorView, and makes it the page's binding source. The footer grid takes its own binding
 * source from that view model instead.
 */
namespace InstallerViews.UserControls
{
    using System.Windows;
    using System.Windows.Controls;

    using InstallerViews.UserControls;
    using InstallerViewModel;

    public partial class SettingUpPrinterView : UserControl
    {
        readonly InstallerRootViewModel _installerRootViewModel;
        readonly SettingUpPrinterViewModel _settingUpPrinterViewModel;
        readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        readonly ErrorViewModel _errorViewModel;

        public SettingUpPrinterView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _errorViewModel = ErrorView.ErrorViewModel;
            _settingUpPrinterViewModel = new SettingUpPrinterViewModel(_installerRootViewModel, _errorViewModel);

            // grdViewFooter is only assigned by InitializeComponent, so the footer binding below
            // must stay after this call.
            this.InitializeComponent();

            this.DataContext = _settingUpPrinterViewModel;

            _installerRootFooterViewModel = _settingUpPrinterViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
    }
}

/*
 * Builds the page's view model from the shared root view model and the error page's view model,
 * both read from static members. It then binds the page to that view model and binds the footer
 * grid to a footer object the view model hands back.
 */
namespace InstallerViews.UserControls
{
    using System.Windows;
    using System.Windows.Controls;

    using InstallerViews.UserControls;
    using InstallerViewModel;

    public partial class SettingUpBonjourView : UserControl
    {
        readonly InstallerRootViewModel _installerRootViewModel;
        readonly SettingUpBonjourViewModel _settingUpBonjourViewModel;
        readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        readonly ErrorViewModel _errorViewModel;

        public SettingUpBonjourView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _errorViewModel = ErrorView.ErrorViewModel;
            _settingUpBonjourViewModel = new SettingUpBonjourViewModel(_installerRootViewModel, _errorViewModel);

            this.InitializeComponent();

            this.DataContext = _settingUpBonjourViewModel;

            _installerRootFooterViewModel = _settingUpBonjourViewModel.GetButtonPanalObject();
            // This replaces the inherited page DataContext for the footer subtree only.
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }

    }
}

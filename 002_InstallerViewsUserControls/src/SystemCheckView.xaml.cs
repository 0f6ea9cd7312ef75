/*
 * Gives the page a fresh page view model, built from the root view model in App and the error view
 * model in ErrorView, as its DataContext. The footer grid gets the footer object that view model
 * returns.
 */
namespace InstallerViews.UserControls
{
    using System.Windows;
    using System.Windows.Controls;

    using InstallerViews.UserControls;
    using InstallerViewModel;


    public partial class SystemCheckView : UserControl
    {
        readonly InstallerRootViewModel _installerRootViewModel;
        readonly SystemCheckViewModel _systemCheckViewModel;
        readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        readonly ErrorViewModel _errorViewModel;

        public SystemCheckView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _errorViewModel = ErrorView.ErrorViewModel;
            _systemCheckViewModel = new SystemCheckViewModel(_installerRootViewModel, _errorViewModel);

            this.InitializeComponent();

            // Controls inherit this binding source unless they set their own, as the footer grid
            // does below.
            this.DataContext = _systemCheckViewModel;

            _installerRootFooterViewModel = _systemCheckViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
    }
}

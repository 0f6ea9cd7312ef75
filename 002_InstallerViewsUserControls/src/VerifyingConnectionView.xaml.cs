/*
 * Sets up the page's bindings: a page view model is built from the shared root view model on App
 * and the error view model on ErrorView. It becomes the page's DataContext and supplies the footer
 * object bound to the footer grid.
 */
namespace InstallerViews.UserControls
{
    using System.Windows;
    using System.Windows.Controls;

    using InstallerViews.UserControls;
    using InstallerViewModel;

    public partial class VerifyingConnectionView : UserControl
    {
        readonly InstallerRootViewModel _installerRootViewModel;
        readonly VerifyingConnectionViewModel _verifyingConnectionViewModel;
        readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        readonly ErrorViewModel _errorViewModel;

        public VerifyingConnectionView()
        {
            // This is read once into a readonly field, so later reassignment of
            // App.InstallerRootViewModel does not reach this page.
            _installerRootViewModel = App.InstallerRootViewModel;
            _errorViewModel = ErrorView.ErrorViewModel;
            _verifyingConnectionViewModel = new VerifyingConnectionViewModel(_installerRootViewModel, _errorViewModel);

            this.InitializeComponent();

            this.DataContext = _verifyingConnectionViewModel;
            
            _installerRootFooterViewModel = _verifyingConnectionViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }

    }
}

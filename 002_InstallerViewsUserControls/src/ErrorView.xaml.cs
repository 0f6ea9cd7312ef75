/*
 * Code-behind for the error page. It builds an ErrorViewModel over the shared root view model and
 * binds the page and its footer grid to that model and the footer model it supplies.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for ErrorView.xaml
    /// </summary>
    public partial class ErrorView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        /// <summary>
        /// This field is public and static, so each new ErrorView replaces it. Other code can then
        /// reach the latest instance without a reference to the view.
        /// </summary>
        public static ErrorViewModel ErrorViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public ErrorView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            ErrorViewModel = new ErrorViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = ErrorViewModel;

            _installerRootFooterViewModel = ErrorViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

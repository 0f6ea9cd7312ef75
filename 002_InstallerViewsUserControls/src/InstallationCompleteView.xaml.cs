/*
 * Code-behind for the installation-complete page. It sets its page view model and footer model as
 * data contexts, like the other pages. When the control loads, it resets the application's cursor
 * override to the arrow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for InstallationCompleteView.xaml
    /// </summary>
    public partial class InstallationCompleteView : UserControl
    {
        #region Data Members

        private readonly InstallationCompleteViewModel _installationCompleteViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        #endregion

        #region Constructor
        public InstallationCompleteView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _installationCompleteViewModel = new InstallationCompleteViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _installationCompleteViewModel;

            _installerRootFooterViewModel = _installationCompleteViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion

        #region User Control Event
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Mouse.OverrideCursor applies to the whole application, so this replaces any override
            // still in effect, such as a wait cursor, with the arrow. Setting it to null would
            // instead let each element show its own cursor.
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion
    }
}

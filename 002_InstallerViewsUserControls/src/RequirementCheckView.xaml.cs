using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for RequirementCheckView.xaml: what the wireless setup needs before it
    /// starts. The screen holds no state, so it has no view model of its own.
    /// </summary>
    public partial class RequirementCheckView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public RequirementCheckView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            _installerRootFooterViewModel.EnableDisableButtons(true, true, true);

            InitializeComponent();

            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion
    }
}

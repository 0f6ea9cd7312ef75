/*
 * Shows the choice of USB, wired or wireless setup; the root's navigation reads the global
 * settings' SelectedConfigType, where "USB" picks Constants.USBScreensList, anything else the
 * network list, and within it "Network" leads to the wired branch and other values to the wireless
 * one.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for SelectConfigTypeView.xaml
    /// </summary>
    public partial class SelectConfigTypeView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly SelectConfigTypeViewModel _selectConfigTypeViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public SelectConfigTypeView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _selectConfigTypeViewModel = new SelectConfigTypeViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _selectConfigTypeViewModel;

            _installerRootFooterViewModel = _selectConfigTypeViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;

            // Shows the type chosen before, if any.
            foreach (var radioButton in new[] { rbUSB, rbWired, rbWireless })
            {
                // Tag and SelectedConfigType compare as ordinal strings, so a null or unmatched
                // type leaves all three unchecked; for "USB", only the button tagged "USB" ends up
                // checked.
                radioButton.IsChecked = (string)radioButton.Tag == _selectConfigTypeViewModel.SelectedConfigType;
            }
        }
        #endregion

        #region Check Event
        private void rbConfigType_Checked(object sender, RoutedEventArgs e)
        {
            // Checked fires only for the button being checked, not for the one being cleared, so
            // each change stores exactly one tag.
            _selectConfigTypeViewModel.SelectedConfigType = (string)((RadioButton)sender).Tag;
        }
        #endregion
    }
}

/*
 * Shows the language list; picking a language switches the static AppResource.Culture, which the
 * root window's labels and the root's ResourceText both read.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using InstallerViewModel;
using InstallerViews.Resources;
using RenreTix;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for SelectYourLanguageView.xaml
    /// </summary>
    public partial class SelectYourLanguageView : UserControl
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        private readonly SelectYourLanguageViewModel _selectYourLanguageViewModel;
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        #endregion

        #region Constructor
        public SelectYourLanguageView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            _selectYourLanguageViewModel = new SelectYourLanguageViewModel(_installerRootViewModel);

            InitializeComponent();
            this.DataContext = _selectYourLanguageViewModel;

            _installerRootFooterViewModel = _selectYourLanguageViewModel.GetButtonPanalObject();
            grdViewFooter.DataContext = _installerRootFooterViewModel;
        }
        #endregion

        #region Selection Event
        /// <summary>
        /// The chosen language's culture is what LabelConverter and the screens' texts use from
        /// the next screen on.
        /// </summary>
        private void lstLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also fires when the selection is cleared; SelectedItem is then null
            // and the culture stays as it was.
            if (lstLanguages.SelectedItem != null)
            {
                // The culture name comes from the global settings' InstallCulture, not from the
                // item, so the selection has to reach that setting before this runs; an unknown
                // name throws CultureNotFoundException, and this screen keeps its old texts until
                // the next screen is built.
                AppResource.Culture = new CultureInfo(RenreTixInitialization.GlobalSettingsProvider.InstallCulture);
            }
        }
        #endregion
    }
}

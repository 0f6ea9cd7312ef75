using System.Windows;
using InstallerViewModel;
using InstallerViews.Resources;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Data Members
        /// <summary>
        /// The one root view model; every screen reads it when it is created.
        /// </summary>
        public static InstallerRootViewModel InstallerRootViewModel;
        #endregion

        #region Startup
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            InstallerRootViewModel = new InstallerRootViewModel();
            InstallerRootViewModel.ResourceText = key => AppResource.ResourceManager.GetString(key, AppResource.Culture);

            // The root window creates ErrorView before any screen, then Start shows the first.
            var installerRootView = new InstallerRootView();
            installerRootView.Show();
            InstallerRootViewModel.Start();
        }
        #endregion
    }
}

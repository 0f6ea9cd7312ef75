using System;
using System.ComponentModel;
using System.Windows;
using InstallerViewModel;
using InstallerViews.Resources;
using RenreTix.Utilities;

namespace InstallerViews.UserControls
{
    /// <summary>
    /// Interaction logic for InstallerRootView.xaml: shows the root view model's current screen
    /// and the one ErrorView, with the wizard's buttons.
    /// </summary>
    public partial class InstallerRootView : Window
    {
        #region Data Members
        private readonly InstallerRootViewModel _installerRootViewModel;
        #endregion

        #region Constructor
        public InstallerRootView()
        {
            _installerRootViewModel = App.InstallerRootViewModel;
            InitializeComponent();
            this.DataContext = _installerRootViewModel;

            // Created once, before any screen, because screens read ErrorView.ErrorViewModel.
            ccError.Content = new ErrorView();
            _installerRootViewModel.ErrorViewModel = ErrorView.ErrorViewModel;
            _installerRootViewModel.PropertyChanged += InstallerRootViewModel_PropertyChanged;
        }
        #endregion

        #region View Model Event
        /// <summary>
        /// A new instance of the named screen is created each time, so its view model starts over.
        /// </summary>
        private void InstallerRootViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentViewName")
            {
                Dispatcher.Invoke(() =>
                {
                    SetLabels();
                    ccScreen.Content = Activator.CreateInstance(
                        GetType().Assembly.GetType(Constants.Usercontrolspath + _installerRootViewModel.CurrentViewName, true));
                });
            }
        }

        /// <summary>
        /// Read again on each screen, so a language chosen on the way shows here too.
        /// </summary>
        private void SetLabels()
        {
            Title = AppResource.Syranex_Printer_Installer;
            btnBack.Content = AppResource.Back;
            btnNext.Content = AppResource.Next;
            btnInstall.Content = AppResource.Install;
            btnFinish.Content = AppResource.Finish;
            btnCancel.Content = AppResource.Cancel;
        }
        #endregion
    }
}

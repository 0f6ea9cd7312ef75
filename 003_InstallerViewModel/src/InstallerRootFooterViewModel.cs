/*
 * Holds the enabled and visible state of the installer's Back, Next, Cancel, Install and Finish
 * buttons and copies most changes onto the shared root view model, which each screen passes in
 * when it creates its own footer. The enable setters write the root's enabled and visible flags.
 * The Install and Finish visibility setters turn Visibility into the root's booleans. The close
 * command reads the root's IsFinishEnabled to decide whether to exit at once or ask first.
 */
using RenreTix.Utilities;
using MvvmFramework.Command;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace InstallerViewModel
{
    public class InstallerRootFooterViewModel : INotifyPropertyChanged
    {
        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Varaibles

        /// <summary>
        /// These start as true, but the root is not updated until a setter runs.
        /// </summary>
        private bool _isBackButtonEnable = true;
        private bool _isNextButtonEnable = true;
        private bool _isCancelButtonEnable = true;
        private Visibility _isBackButtonVisible;
        private Visibility _isNextButtonVisible;
        private Visibility _isInstallButtonVisible;
        private Visibility _isFinishButtonVisible;
        public static bool NextEnabled;

        private readonly ICommand _cmdClose;

        private readonly InstallerRootViewModel _installerRootViewModel;

        #endregion

        #region Properies

        public ICommand CommandClose
        {
            get { return _cmdClose; }
        }

        public bool IsBackEnabled
        {
            get
            {
                // Reading the property also writes the root's IsBackVisible, so each binding read
                // has a side effect on the root; that flag follows enablement, not the separate
                // IsBackVisible Visibility below.
                _installerRootViewModel.IsBackVisible = _isBackButtonEnable;
                return _isBackButtonEnable;
            }
            set
            {
                _isBackButtonEnable = value;
                NotifyPropertyChanged("IsBackEnabled");
                _installerRootViewModel.IsBackEnabled = value;
                _installerRootViewModel.IsBackVisible = _isBackButtonEnable;
            }
        }

        public bool IsNextEnabled
        {
            get
            {
                _installerRootViewModel.IsNextVisible = _isNextButtonEnable;
                return _isNextButtonEnable;
            }
            set
            {
                _isNextButtonEnable = value;
                NotifyPropertyChanged("IsNextEnabled");
                _installerRootViewModel.IsNextEnabled = value;
                _installerRootViewModel.IsNextVisible = _isNextButtonEnable;
            }
        }

        public bool IsCancelEnabled
        {
            get
            {
                _installerRootViewModel.IsCancelVisible = _isCancelButtonEnable;
                return _isCancelButtonEnable;
            }
            // Unlike Back and Next, this setter writes only the root's IsCancelVisible and leaves
            // the root's enabled flag alone.
            set
            {
                _isCancelButtonEnable = value;
                _installerRootViewModel.IsCancelVisible = _isCancelButtonEnable;
                NotifyPropertyChanged("IsCancelEnabled");
            }
        }


        /// <summary>
        /// IsNextVisible and IsBackVisible stay local to this footer and are not passed on to the
        /// root.
        /// </summary>
        public Visibility IsNextVisible
        {
            get { return _isNextButtonVisible; }

            set
            {
                _isNextButtonVisible = value;
                NotifyPropertyChanged("IsNextVisible");
            }
        }

        public Visibility IsBackVisible
        {
            get { return _isBackButtonVisible; }

            set
            {
                _isBackButtonVisible = value;
                NotifyPropertyChanged("IsBackVisible");
            }
        }

        public Visibility IsInstallVisible
        {
            get { return _isInstallButtonVisible; }

            set
            {
                _isInstallButtonVisible = value;
                NotifyPropertyChanged("IsInstallVisible");
                _installerRootViewModel.IsInstallVisible = value == Visibility.Visible;
            }
        }

        public Visibility IsFinishVisible
        {
            get { return _isFinishButtonVisible; }

            set
            {
                _isFinishButtonVisible = value;
                NotifyPropertyChanged("IsFinishVisible");
                // Showing Finish makes the root's IsFinishEnabled true, which lets the close
                // command exit without asking.
                _installerRootViewModel.IsFinishEnabled = value == Visibility.Visible;
            }
        }

        public static string SelectedCulture { get; set; }
        #endregion

        #region Initialize
        public InstallerRootFooterViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            // Set on the fields rather than through the setters, so construction sends nothing to
            // the root and raises no notifications.
            _isInstallButtonVisible = Visibility.Collapsed;
            _isFinishButtonVisible = Visibility.Collapsed;
            _cmdClose = new RelayCommand(OnClickCancelAdFinish);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Parameters are back, next, cancel but are applied in the order Back, Cancel, Next.
        /// Example: (true, false, true) enables Back and Cancel, disables Next, and sets the root's
        /// IsNextEnabled and IsNextVisible to false.
        /// </summary>
        public void EnableDisableButtons(bool btnBack, bool btnNext, bool btnCancel)
        {
            IsBackEnabled = btnBack;
            IsCancelEnabled = btnCancel;
            IsNextEnabled = btnNext;
        }

        /// <summary>
        /// Only btnNext is required. Example: VisibilityOfButtons(Visibility.Collapsed,
        /// Visibility.Visible) hides Next, shows Install, collapses Finish and shows Back, leaving
        /// the root with IsInstallVisible true and IsFinishEnabled false.
        /// </summary>
        public void VisibilityOfButtons(Visibility btnNext, Visibility btnInstall = Visibility.Collapsed, Visibility btnFinish = Visibility.Collapsed, Visibility btnBack = Visibility.Visible)
        {
            IsNextVisible = btnNext;

            IsInstallVisible = btnInstall;
            IsFinishVisible = btnFinish;
            IsBackVisible = btnBack;

        }
        #endregion

        #region Private methods
        /// <summary>
        /// Finish ends at once. Cancel first asks whether to exit, holding running workers through
        /// IsBackGroundHalt while it asks; No lets them go on.
        /// </summary>
        private void OnClickCancelAdFinish()
        {
            if (!_installerRootViewModel.IsFinishEnabled)
            {
                _installerRootViewModel.IsBackGroundHalt = true;
                if (MessageBox.Show(_installerRootViewModel.ResourceText("Do_You_Want_To_Exit_Syranex_Printer_Installer"),
                        _installerRootViewModel.ResourceText("Syranex_Printer_Installer"), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    // Any answer other than Yes releases the halt and keeps the installer running;
                    // on Yes the flag stays set while shutdown goes ahead.
                    _installerRootViewModel.IsBackGroundHalt = false;
                    return;
                }
            }
            Application.Current.Shutdown();
        }

        #endregion

        #region Implements
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

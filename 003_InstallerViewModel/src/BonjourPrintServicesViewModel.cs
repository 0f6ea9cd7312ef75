/*
 * Drives a screen's footer buttons from one static agreement flag. The constructor builds its own
 * footer over the shared root model and applies the flag straight away, and the command applies it
 * again each time it runs, so Next follows AgreementChecked while Back stays disabled and Cancel
 * enabled.
 */
using RenreTix.Utilities;
using MvvmFramework.Command;
using System.ComponentModel;
using System.Windows.Input;

namespace InstallerViewModel
{
   public class BonjourPrintServicesViewModel : INotifyPropertyChanged
    {
      #region Event
      public event PropertyChangedEventHandler PropertyChanged;

      #endregion

      #region Properies


      public ICommand CommandAgreement
      {
         get { return _cmdOnCheckAgreement; }
      }

      #endregion

      #region Initialize
      public BonjourPrintServicesViewModel( InstallerRootViewModel installerRootViewModel)
      {
         _installerRootViewModel = installerRootViewModel;

         _cmdOnCheckAgreement = new RelayCommand(OnCheckAgreement);

         _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
         // Run once here so a new instance starts from the flag's current value, which carries
         // over between instances because it is static.
         OnCheckAgreement();
      }

      #endregion

      #region Public Methods

      #endregion
      #region Private methods

      private void OnCheckAgreement()
      {
         // Arguments are back, next, cancel: checked gives (false, true, true), unchecked gives
         // (false, false, true).
         if (true == AgreementChecked)
         {
            _installerRootFooterViewModel.EnableDisableButtons(false, true, true);
         }
         else
         {
            _installerRootFooterViewModel.EnableDisableButtons(false, false, true);
         }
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
      #region Get and Set Properties

      public InstallerRootFooterViewModel GetButtonPanalObject()
      {
         return _installerRootFooterViewModel;
      }

      #region Variables

      private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;

      private readonly ICommand _cmdOnCheckAgreement;
      private readonly InstallerRootViewModel _installerRootViewModel;

      /// <summary>
      /// Static and raises no change notification; the footer only reflects a new value when the
      /// command next runs OnCheckAgreement.
      /// </summary>
      public static bool  AgreementChecked { get; set; }


      #endregion
      #endregion
   }
}

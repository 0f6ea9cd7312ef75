using System.Collections.Generic;
using System.Linq;
using RenreTix;
using RenreTix.Utilities;

namespace InstallerViewModel
{
    /// <summary>
    /// View model for the language step: the languages of Config.xml's LocalizedLanguages, by
    /// name; the chosen one's culture becomes the install culture.
    /// </summary>
    public class SelectYourLanguageViewModel
    {
        #region Variables
        private readonly InstallerRootFooterViewModel _installerRootFooterViewModel;
        private readonly InstallerRootViewModel _installerRootViewModel;
        private string _selectedLanguage;
        #endregion

        #region Initialize
        public SelectYourLanguageViewModel(InstallerRootViewModel installerRootViewModel)
        {
            _installerRootViewModel = installerRootViewModel;
            _installerRootFooterViewModel = new InstallerRootFooterViewModel(_installerRootViewModel);
            // The first screen: there is nothing to go back to.
            _installerRootFooterViewModel.EnableDisableButtons(false, false, true);
            Languages = LanguagesCultureInfo.Keys.ToList();
            // The language chosen before, else English, else the first one listed.
            var settings = RenreTixInitialization.GlobalSettingsProvider;
            SelectedLanguage = Languages.Contains(settings.SelectedLanguage ?? string.Empty)
                ? settings.SelectedLanguage
                : LanguagesCultureInfo.Where(item => item.Value == Constants.EnglishCulture).Select(item => item.Key).FirstOrDefault() ?? Languages.FirstOrDefault();
        }
        #endregion

        #region Properies
        public List<string> Languages { get; private set; }

        /// <summary>
        /// Stores the language and its culture in the settings and on the footer; Next is enabled
        /// once a language is chosen.
        /// </summary>
        public string SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                _selectedLanguage = value;
                if (value == null)
                {
                    return;
                }
                RenreTixInitialization.GlobalSettingsProvider.SelectedLanguage = value;
                RenreTixInitialization.GlobalSettingsProvider.InstallCulture = LanguagesCultureInfo[value];
                InstallerRootFooterViewModel.SelectedCulture = LanguagesCultureInfo[value];
                _installerRootFooterViewModel.EnableDisableButtons(false, true, true);
            }
        }

        private static Dictionary<string, string> LanguagesCultureInfo
        {
            get { return RenreTixInitialization.GlobalSettingsProvider.LanguagesCultureInfo; }
        }
        #endregion

        #region Get and Set Properties
        public InstallerRootFooterViewModel GetButtonPanalObject()
        {
            return _installerRootFooterViewModel;
        }
        #endregion
    }
}

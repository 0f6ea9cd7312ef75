using RenreTix.Utilities;

namespace RenreTix.Interfaces
{
    /// <summary>
    /// Interface to perform Network check related functionalities
    /// </summary>
    public interface INetworkChecker
    {
        /// <summary>
        /// To check whether the network connection has established properly or not
        /// </summary>
        bool CheckNetworkConnection();

        /// <summary>
        /// Method to perform the IP analysis
        /// </summary>
        bool AnalysingIP();

        /// <summary>
        /// Method to fetch the installed bonjour version details
        /// </summary>
        void GetInstalledBonjourDetails();

        /// <summary>
        /// Method to install bonjour when installation status not available
        /// </summary>
        bool InstallBonjour();

        /// <summary>
        /// Method to check bonjour name resolution 
        /// </summary>
        bool CheckBonjourNameResolution();
    }
}

#region Using

using System;
using System.Diagnostics;
using RenreTix.Utilities;

#endregion

namespace RenreTix
{
    #region App Installer Class

    /// <summary>
    /// Installs the setups shipped in the PreRequisites folder quietly with msiexec.
    /// </summary>
    public class AppInstaller
    {
        /// <summary>
        /// Installs the Bonjour MSI chosen for this OS by RenreTixInitialization.
        /// </summary>
        /// <returns>true when msiexec reports success</returns>
        public static bool InstallBonjour()
        {
            var setupFile = Constants.ApplicationDir + Constants.BackSlashPreRequisites + Constants.BonjourSetupFile;
            return RunMsiexec("/i " + Constants.CommandSeparation + setupFile + Constants.CommandSeparation + " " + Constants.SilentInstallation);
        }

        /// <summary>
        /// Removes the PC Config App installed before, then installs the setup from the old or new
        /// folder as GARNOTIXDataProvider.RequiredPCConfigOldSeup says.
        /// </summary>
        /// <returns>true when msiexec reports success for the install</returns>
        public bool InstallPcConfigSetup()
        {
            var isOldSetup = GARNOTIXDataProvider.RequiredPCConfigOldSeup;
            var productCode = isOldSetup ? Constants.GARNOTIXConfigAppForBTOnlySKUProductCode : Constants.GARNOTIXConfigAppProductCode;
            var setupFile = Constants.ApplicationDir + Constants.BackSlashPreRequisites +
                            (isOldSetup ? Constants.PCConfigSetupFileOldFolder : Constants.PCConfigSetupFileNewFolder) +
                            Constants.PCConfigSetupFile;
            RunMsiexec(Constants.GARNOTIXConfigAppSilentInstallation + " " + productCode + " " + Constants.GARNOTIXConfigAppUIOption);
            return RunMsiexec("/i " + Constants.CommandSeparation + setupFile + Constants.CommandSeparation + " " + Constants.GARNOTIXConfigAppUIOption);
        }

        /// <summary>
        /// Runs msiexec with the given arguments and waits for it to end. A msiexec that cannot be
        /// started is logged and counts as a failed install.
        /// </summary>
        private static bool RunMsiexec(string arguments)
        {
            GARNOTIXLog.WriteLogMsg("AppInstaller: " + Constants.Msiexec + " " + arguments);
            try
            {
                using (var process = Process.Start(new ProcessStartInfo(Constants.Msiexec, arguments) { UseShellExecute = false, CreateNoWindow = true }))
                {
                    process.WaitForExit();
                    GARNOTIXLog.WriteLogMsg("AppInstaller: exit code " + process.ExitCode);
                    return process.ExitCode == 0;
                }
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
                return false;
            }
        }
    }

    #endregion
}

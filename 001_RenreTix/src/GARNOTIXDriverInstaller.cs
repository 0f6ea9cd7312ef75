/*
 * Installs the USB printer driver and forwards printer queries to a Win32 helper chosen by the
 * simulator flag. InstallDriver runs three steps in order. On 32-bit Windows it makes sure a
 * registry key exists under the default user's Software branch; it then copies drvData.ini from
 * the install folder into the system directory through a temporary GUID-named file; finally it
 * asks the helper to install the INF file. Each step logs and swallows its own failures, so later
 * steps still run and the result reflects only the final helper call. The other public methods
 * wrap single helper calls, and only AddPrinter passes errors on.
 */
using System;
using RenreTix.Interfaces;
using System.IO;
using System.Management;
using RenreTix.Utilities;
using Microsoft.Win32;
using RenreTix.Simulator;

namespace RenreTix
{
    public class GARNOTIXDriverInstaller
    {
        public IWin32APIHelper Win32APIHelper;
        public GARNOTIXDriverInstaller()
        {
            // The helper is chosen once here from the simulator flag, so RenreTixInitialization
            // must already have run.
            if (RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn)
                Win32APIHelper = new Win32APISimulatorHelper();
            else
                Win32APIHelper = new Win32ApiHelper();
        }

        /// <summary>
        /// Returns true only when the helper reports success. False also covers an exception thrown
        /// by that call.
        /// </summary>
        public bool InstallDriver()
        {
            bool driverInstalled = false;
            string currentDir = Constants.ApplicationDir;

            // When the app runs from the installer subfolder, the suffix is cut so that driver
            // paths resolve against the parent application folder.
            if (currentDir.EndsWith(Constants.BackSlashInstallerOnly))
            {
                currentDir = currentDir.Remove(currentDir.Length - Constants.BackSlashInstallerOnly.Length);
            }
            // A fresh GUID name keeps the temporary copy from clashing with an existing file in
            // the system directory.
            Guid guid = Guid.NewGuid();
            string tempDrvDataFile = guid + ".ini";
            string sysDir;

            //Environment.SystemDirectory returns Windows/System32 in 64bit.
            if (Environment.Is64BitOperatingSystem)
            {
                 sysDir = Environment.SystemDirectory;
            }
            else
            {
                 sysDir = Environment.SystemDirectory;
            }

            //Check and if required create required registry keys
            //For all new PC's HKEY_USER registry won't be available and might result in exception while checking for the registry which is part of the drvdata.ini file.
            //Creating .DEFAULT registry key explicitly to avoid unhandled exception i.e application crash.
            if (!Environment.Is64BitOperatingSystem)//Current Check Added to Only in 32-bit OS and 32-bit Application
            {
                try
                {
                    // .DEFAULT is opened read-only, and the Software subkey is opened writable so
                    // that a new subkey can be created under it. A missing .DEFAULT key makes the
                    // next line throw into the outer catch. A missing Software key throws inside
                    // the inner try.
                    using (RegistryKey baseKey = Registry.Users.OpenSubKey(".DEFAULT"))
                    {
                        //Extracting the REGDATA
                        using (RegistryKey key = baseKey.OpenSubKey("Software", true))
                        {
                            RegistryKey setKey = null;
                            try
                            {
                                // The key is created only when it is absent, so an existing key
                                // keeps its current permissions.
                                if ((setKey = key.OpenSubKey("Syranex")) == null)
                                {
                                    //Setting read access for everyone
                                    setKey = key.CreateSubKey("Syranex");
                                    var rs = new System.Security.AccessControl.RegistrySecurity();
                                    // Grants ReadKey to the EveryOne account, inherited by subkeys
                                    // through ContainerInherit.
                                    var rule = new System.Security.AccessControl.RegistryAccessRule("EveryOne",
                                        System.Security.AccessControl.RegistryRights.ReadKey,
                                        System.Security.AccessControl.InheritanceFlags.ContainerInherit,
                                        System.Security.AccessControl.PropagationFlags.None,
                                        System.Security.AccessControl.AccessControlType.Allow);
                                    rs.AddAccessRule(rule);
                                    setKey.SetAccessControl(rs);
                                }
                            }
                            catch (Exception ex)
                            {
                                GARNOTIXLog.WriteLogMsg("Could Not Create .DEFAULT registry key");
                                GARNOTIXLog.WriteErrorLog(ex);
                            }
                            finally
                            {
                                // setKey is closed whether it was opened or just created.
                                if (setKey != null)
                                    setKey.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GARNOTIXLog.WriteLogMsg("Could Not Create .DEFAULT registry key");
                    GARNOTIXLog.WriteErrorLog(ex);
                }
            }

            //Copy drvdata.ini from the install location to system32
            try
            {
                // The source ini sits in the driver subfolder of the application folder.
                var newDrvDataPath = currentDir + @"\" + RenreTixInitialization.GlobalSettingsProvider.InstallDriverName + @"\drvData.ini";
                GARNOTIXLog.WriteLogMsg("Installer Path To drvdata.ini: \"" + newDrvDataPath + "\"");
                try
                {
                    var fileInfo = new FileInfo(newDrvDataPath);
                    // A failure to clear read-only on the source is logged but does not stop the
                    // copy.
                    fileInfo.IsReadOnly = false;
                    GARNOTIXLog.WriteLogMsg("Made new drvdata.ini writable.");
                }
                catch (Exception ex)
                {
                    GARNOTIXLog.WriteLogMsg("Installer drvData.ini file info failed with exception:");
                    GARNOTIXLog.WriteErrorLog(ex);
                }

                var oldDrvDataPath = sysDir + @"\drvData.ini";
                GARNOTIXLog.WriteLogMsg("Existing Path To drvdata.ini: \"" + newDrvDataPath + "\"");
                //Check if the file exist and make it writable.
                if (File.Exists(oldDrvDataPath))
                {
                    var fileInfo = new FileInfo(oldDrvDataPath);
                    fileInfo.IsReadOnly = false;
                    GARNOTIXLog.WriteLogMsg("Made old drvdata.ini writable.");
                }

                // The ini goes first to the temporary file and from there over the system copy.
                // The overwrite flag replaces any existing file at each target.
                var tempDrvDataPath = sysDir + @"\" + tempDrvDataFile;
                File.Copy(newDrvDataPath, tempDrvDataPath, true);
                File.Copy(tempDrvDataPath, oldDrvDataPath, true);
                GARNOTIXLog.WriteLogMsg("drvData.ini was successfully copied from \"" + oldDrvDataPath + "\" to \"" + newDrvDataPath + "\"");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteLogMsg(@"drvData.ini copy from ""{oldDrvDataPath}"" to ""{newDrvDataPath}"" failed with exception:");
                GARNOTIXLog.WriteErrorLog(ex);
            }
            finally
            {
                // Runs even if a copy failed. File.Delete does nothing when the temporary file was
                // never created.
                try
                {
                    File.Delete(sysDir + @"\" + tempDrvDataFile);
                }
                catch (Exception ex)
                {
                    GARNOTIXLog.WriteLogMsg("Could not delete temporary drvData.ini file");
                    GARNOTIXLog.WriteErrorLog(ex);
                }
            }

            try
            {
                GARNOTIXLog.WriteLogMsg("Simulator mode status:" + RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn);
                // The INF path is built from the application folder, the driver subfolder and the
                // INF file name in the global settings.
                driverInstalled = this.Win32APIHelper.Installdriver(currentDir + @"\" + RenreTixInitialization.GlobalSettingsProvider.InstallDriverName + @"\" + RenreTixInitialization.GlobalSettingsProvider.InstallInfFileName);
                GARNOTIXLog.WriteLogMsg("USB Driver is installed: " + driverInstalled);
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteLogMsg("Driver install failed");
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return driverInstalled;
        }

        /// <summary>
        /// CheckUSBDriverInstalled
        /// </summary>
        public  void CheckUSBDriverInstalled(string printerName)
        {
            try
            {
                this.Win32APIHelper.CheckUSBDriverInstalled();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// CheckPrinterOnline
        /// </summary>
        /// <param name="printerName">printer name</param>
        public  void CheckPrinterOnline(string printerName)
        {
            // Rebuilds the helper from the current simulator flag and replaces the field, so this
            // call and all later calls on this instance use the new helper.
            try
            {
                if (RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn)
                    Win32APIHelper = new Win32APISimulatorHelper();
                else
                    Win32APIHelper = new Win32ApiHelper();
                this.Win32APIHelper.CheckPrinterOnline(printerName);
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// AddPrinter. A failure is logged and passed on, so the add-printer workflow can report it.
        /// </summary>
        /// <param name="printerName"></param>
        public  void AddPrinter(string printerName)
        {
            try
            {
                this.Win32APIHelper.AddPrinter(printerName);
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// GetOnlinePrinterList
        /// </summary>
        public  void GetOnlinePrinterList()
        {
            try
            {
                // Errors are logged and swallowed, and nothing is returned to the caller.
                this.Win32APIHelper.GetOnlinePrinterList();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

    }
}

/*
 * Sets up the application at start. It creates the log file and reads global settings from the
 * config XML, then loads the screen and model lists and creates the data provider. Next it
 * installs fonts and detects the OS and Bonjour, and last it makes a temp copy of Config.xml. The
 * constructor fills the static members GlobalSettingsProvider and GarnotixDataProvider that other
 * classes read, so it must run before them. OS detection also sets the OS type and the Bonjour
 * installer path as a side effect. Font installation copies missing .otf files into the Windows
 * fonts folder and registers them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RenreTix.Interfaces;
using RenreTix.Utilities;
using Microsoft.Win32;

namespace RenreTix
{
    public class RenreTixInitialization
    {
        /// <summary>
        /// Message ID broadcast to all windows after a font is added.
        /// </summary>
        private const int WmFontChange = 0x001D;

        /// <summary>
        /// Backs the static GlobalSettingsProvider property. Each constructor call replaces it.
        /// </summary>
        private static GlobalSettingsProvider _globalSettingsProvider;
        private readonly ReadConfigXMLDataHelper _readXMLDataHelper;

        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "IsWow64Process")]
        public static extern bool IsWow64Process(System.IntPtr hProcess, out bool wow64Process);

        public static GARNOTIXDataProvider GarnotixDataProvider;
        public string FontLocation = string.Empty;

        /// <summary>
        /// invokedViewModel is passed to the log setup. When it is ConfigUtilityRootViewModel, the
        /// temp copy of Config.xml is skipped.
        /// </summary>
        public RenreTixInitialization(string invokedViewModel)
        {
            // Created first so that every later step can log.
            GARNOTIXLog.CreateFile(invokedViewModel);

            GARNOTIXLog.WriteLogMsg("SW _Version = " + Application.ProductVersion);
            _globalSettingsProvider = new GlobalSettingsProvider();
            _readXMLDataHelper = new ReadConfigXMLDataHelper();
            // Must run before GetCurrentWindowsOS. That method goes through SetCurrentWindowsOSType
            // and writes to the static GlobalSettingsProvider.
            _globalSettingsProvider = _readXMLDataHelper.WriteGlobalSettingsProvider(_globalSettingsProvider);
            Constants.GetUSBFlowScreenslist();

            GarnotixDataProvider = new GARNOTIXDataProvider();
            GARNOTIXDataProvider.OtherNetworkType = Constants.Personal;
            // Fonts are taken from the Fonts folder under the working directory's prerequisites
            // path, not from ApplicationDir.
            FontLocation = Environment.CurrentDirectory + Constants.BackSlashPreRequisites + @"\Fonts";

            Constants.GetNetworkFlowScreenslist();
            Constants.GetSKUModels();
            InstallOtherFontsRequired();
            // Besides returning the OS name, this call sets the OS type and the Bonjour installer
            // path on the static settings.
            _globalSettingsProvider.CurentWindowsOS = GetCurrentWindowsOS();

            // Bonjour counts as installed when its registry key exists under HKLM. The key's
            // values are not read.
            using (var bonjourKey = Registry.LocalMachine.OpenSubKey(@"Software\Apple Inc.\Bonjour"))
            {
                _globalSettingsProvider.IsBonjourInstalled = bonjourKey != null;
            }


            if (invokedViewModel != "ConfigUtilityRootViewModel")
            {
                CopyConfigXMLIntoTempFolder();
            }
        }

        /// <summary>
        /// Overwrites any existing Config.xml in the user's temp folder. Read-only is cleared first
        /// because File.Copy with overwrite throws on a read-only target. Errors are only logged.
        /// </summary>
        private void CopyConfigXMLIntoTempFolder()
        {
            try
            {
                String systemPath = Constants.ApplicationDir + Constants.BackSlashPreRequisites + Constants.ConfigXMLFilePath;
                String tempPath = Path.GetTempPath() + "Config.xml";
                GARNOTIXLog.WriteLogMsg("Config.xml file is copying from: \"" + systemPath + "\" to \"" + tempPath + "\"");

                //Check if the file exist and make it writable.
                if (File.Exists(tempPath))
                {
                    var fileInfo = new FileInfo(tempPath);
                    fileInfo.IsReadOnly = false;
                    GARNOTIXLog.WriteLogMsg("Made \"" + tempPath + "\" writable.");
                }
                File.Copy(systemPath, tempPath, true);
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }


        //SetCurrentWindowsOSType method to verify if the operating system is running in 64 bit mode or not
        public static void SetCurrentWindowsOSType()
        {
            bool is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
            GARNOTIXLog.WriteLogMsg("Is64BitOperatingSystem: " + is64BitOperatingSystem);
            // Picks the Bonjour installer that matches the OS bitness. The process bitness plays
            // no part.
            GlobalSettingsProvider.CurentWindowsOSType = is64BitOperatingSystem ?Constants.Win64 : Constants.Win32;
            if (GlobalSettingsProvider.CurentWindowsOSType == Constants.Win32)
            {
                Constants.BonjourSetupFile = @"\BonjourMSIs\Bonjour.msi";
            }
            else if (GlobalSettingsProvider.CurentWindowsOSType == Constants.Win64)
            {
                Constants.BonjourSetupFile = @"\BonjourMSIs\Bonjour64.msi";
            }
        }

        /// <summary>
        /// Maps platform and version numbers to a name constant prefixed with Constants.Windows.
        /// Example: Win32NT 6.1 gives Windows7, and so does 6.2, since only minor 0 means Vista.
        /// Major 10 matches no case and returns an empty string with no log line.
        /// </summary>
        private static string GetCurrentWindowsOS()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            Version osVer = osInfo.Version;
            string sOS = string.Empty;
            switch (osInfo.Platform)
            {
                case PlatformID.Win32Windows:
                    switch (osVer.Minor)
                    {
                        case 0:
                            sOS = Constants.Windows95;
                            break;

                        case 10:
                            sOS = (osVer.Revision.ToString(CultureInfo.InvariantCulture).Equals(Constants.TripleTwoA)) ? Constants.NightEightSE : Constants.NightEight;
                            break;

                        case 90:
                            sOS = Constants.ME;
                            break;
                    }
                    break;

                case PlatformID.Win32NT:
                    switch (osVer.Major)
                    {
                        case 3:
                            sOS = Constants.NT3Point51;
                            break;

                        case 4:
                            sOS = Constants.NT3Point51;
                            break;

                        case 5:
                            sOS = ((osVer.Minor == 0) ? Constants.Windows2000 : Constants.WindowsXP);
                            break;

                        case 6:
                            sOS = ((osVer.Minor == 0) ? Constants.Vista : Constants.Windows7);
                            break;
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(sOS))
            {
                sOS = (Constants.Windows + sOS);
                GARNOTIXLog.WriteLogMsg("GetCurrentWindowsOS(): Current OS= " + osInfo.VersionString);
            }

            // Runs whether or not a name was found.
            SetCurrentWindowsOSType();
            return sOS;
        }

        public static GlobalSettingsProvider GlobalSettingsProvider
        {
            get { return _globalSettingsProvider; }
            set
            {
                _globalSettingsProvider = value;
            }
        }

        /// <summary>
        /// InstallOtherFontsRequired
        /// </summary>
        private void InstallOtherFontsRequired()
        {
            // For each .otf file not yet in %windir%\fonts, the method copies it, loads it with
            // AddFontResource and broadcasts the font change. It then registers the font in the
            // fonts section of win.ini through WriteProfileString. Example: Foo.otf is registered
            // as "Foo (OpenType)" = "Foo.otf". An exception stops the loop, so any later fonts are
            // not installed.
            try
            {
                foreach (string fileName in Directory.GetFiles(FontLocation, "*.otf"))
                {
                    // Strips the folder prefix to get the bare file name. FontLocation must match
                    // the path form that Directory.GetFiles returns.
                    string fName = fileName.Replace(FontLocation + "\\", string.Empty);
                    string familyName = fName.Replace(".otf", string.Empty);
                    string targetPath = Environment.GetEnvironmentVariable("windir") + @"\fonts" + "\\" + fName;

                    if (!File.Exists(targetPath))
                    {
                        File.Copy(fileName, targetPath);
                        // AddFontResource returns the number of fonts added; 0 means it failed.
                        int result = Win32ApiHelper.AddFontResource(fileName);
                        if (result == 0)
                        {
                            GARNOTIXLog.WriteLogMsg(new Win32Exception(Marshal.GetLastWin32Error()).Message);
                        }
                        else
                        {
                            GARNOTIXLog.WriteLogMsg("Font installed successfully.");
                        }

                        // A positive broadcast result counts as success. A failure is logged and
                        // does not stop the install.
                        result = Win32ApiHelper.SendMessage(Constants.HwndBroadcast, WmFontChange, IntPtr.Zero, IntPtr.Zero);

                        if (result <= 0)
                        {
                            GARNOTIXLog.WriteLogMsg(new Win32Exception(Marshal.GetLastWin32Error()).Message);
                        }
                        else
                        {
                            GARNOTIXLog.WriteLogMsg("Send Message successfully.");
                        }

                        if (!Win32ApiHelper.WriteProfileString("fonts", familyName + " (OpenType)", fName))
                        {
                            GARNOTIXLog.WriteLogMsg(new Win32Exception(Marshal.GetLastWin32Error()).Message);
                        }
                        else
                        {
                            GARNOTIXLog.WriteLogMsg("WriteProfileString successfully.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenreTix.Utilities;

namespace RenreTix.Utilities
{
    /// <summary>
    /// This Class holds the methods to read and write log files to a text file
    /// </summary>
    public class GARNOTIXLog
    {
        #region Member Variables

        /// <summary>
        /// Stays null until CreateFile runs, so any write before then fails inside its own catch
        /// and nothing is logged.
        /// </summary>
        static string _strPathName; //Holds path name of log file
        #endregion

        #region Constructor

        /// <summary>
        /// Set the log file path, removing any log left from a previous run
        /// </summary>
        public static void CreateFile(string invokedVm)
        {
            try
            {
                // Path.GetTempPath already ends in a separator, so this path holds a doubled
                // backslash, which Windows accepts.
                string strPath = (invokedVm == "InstallerRootViewModel") ? Path.GetTempPath() + "\\GARNOTIXSyranexInstallerLog.txt" : Path.GetTempPath() + "\\GARNOTIXConfigUtilityLog.txt";
                // Set before the delete, so a locked old log is appended to instead of dropping
                // every later write.
                _strPathName = strPath;
                // Deleting here means each run starts a fresh log; both writers only ever append.
                if (File.Exists(strPath))
                {
                    File.Delete(strPath);
                }
            }
            catch { }
        }
        #endregion

        #region File Write

        /// <summary>
        /// Write Exception Log file 
        /// </summary>
        /// <param name="objException">Holds error message</param>
        public static void WriteErrorLog(Exception objException)
        {
            try
            {
                // Opening in append mode per call keeps no handle between writes, at the cost of
                // reopening the file for every entry.
                using StreamWriter streamWriter = new StreamWriter(_strPathName, true);
                // Source, TargetSite and StackTrace are null for an exception that was never
                // thrown; the null access lands in the catch and the entry is lost, but the
                // writer is still released.
                streamWriter.WriteLine("Source        : {0}", objException.Source.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
                streamWriter.WriteLine("Method        : {0}", objException.TargetSite.Name.ToString(System.Globalization.CultureInfo.InvariantCulture));
                streamWriter.WriteLine("Log Message   : {0}", objException.Message.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
                streamWriter.WriteLine("Stack Trace   : {0}", objException.StackTrace.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
                streamWriter.Close();
            }
            catch { }
        }

        /// <summary>
        /// Write message to Log file
        /// </summary>
        /// <param name="msg">Error message</param>
        public static void WriteLogMsg(string msg)
        {
            try
            {
                using StreamWriter sw = new StreamWriter(_strPathName, true);
                DateTime time = DateTime.Now;
                // DateTime.Now is already local, so this conversion leaves the value unchanged.
                time = time.ToLocalTime();
                // The format "HH" is a 24-hour clock, so 09:15 and 21:15 stay apart.
                sw.WriteLine("{0} {1}", time.ToString("HH:mm:ss"), msg.Trim());
                sw.Close();
            }
            catch { }
        }

        #endregion
    }
}

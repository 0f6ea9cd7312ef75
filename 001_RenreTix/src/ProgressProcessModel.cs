using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using RenreTix.Simulator;
using RenreTix.Utilities;

using Ionic.Zip;
using System.IO;

namespace RenreTix
{
    /// <summary>
    /// Enumerable front for the workflows: it holds the iteration limit and the shared
    /// collaborators, and every GetEnumerator call yields a new ProcessEnum that does the work.
    /// Because the collaborators live in static fields, constructing a second instance replaces
    /// them for enumerators that are already running.
    /// </summary>
    public class ProgressProcessModel : IEnumerable<int>
    {
        /// <summary>
        /// Result of the last ProcessSetHostName call made by the Wi-Fi or Ethernet settings-push
        /// step. Like the other static flags below, nothing in this file resets it, so it keeps its
        /// value between runs until the same step runs again.
        /// </summary>
        public static bool IsSetHostName;

        /// <summary>
        /// Result of the Ethernet on/off command from the Wi-Fi or Ethernet settings-push step. The
        /// Ethernet step logs it even when the SKU check skipped the command, so the log can show
        /// an older value.
        /// </summary>
        public static bool IsSetEthernetStatus;

        /// <summary>
        /// Result of the Wi-Fi on/off command from the Wi-Fi or Ethernet settings-push step. The
        /// Ethernet step logs it outside its SKU check, so on a SKU without Wi-Fi the logged value
        /// comes from an earlier step or run.
        /// </summary>
        public static bool IsSetWiFiStatus;

        /// <summary>
        /// Result of turning Wi-Fi Direct off before Wi-Fi is turned on. It is set by the Wi-Fi
        /// settings-push step and the scan-list workflow, and only when command 0x1101 is
        /// compatible; on firmware below BPS2FWversion the helper reports true without sending
        /// anything.
        /// </summary>
        public static bool IsSetWiFiDirectStatus;

        /// <summary>
        /// Result of ProcessSetEthernetDHCP, written only when the PC side asks for DHCP in the
        /// Ethernet settings-push step.
        /// </summary>
        public static bool IsDHCPOk;

        /// <summary>
        /// Result of writing static IP settings: ProcessSetWiFiSettings in the Wi-Fi flow, or
        /// ProcessSetEthernetSettings in the Ethernet flow when DHCP is off.
        /// </summary>
        public static bool IsNetworkSettignsDone;

        /// <summary>
        /// Result of the DNS server write in either driver flow, despite the Ethernet in its name.
        /// It is written only when at least one DNS server is set on the PC side.
        /// </summary>
        public static bool IsSetEthernetDNSServersDone;

        /// <summary>
        /// Shared data provider, set by every constructor. The nested enumerator reaches the card's
        /// configuration, the driver installer and the app installer through it.
        /// </summary>
        private static GARNOTIXDataProvider _garnotixDataProvider;

        /// <summary>
        /// Taken from the provider in the constructor. Its NetworkCheckHelper does the
        /// installed-software check, the network-connection check and the IP analysis.
        /// </summary>
        private static NetworkChecker _networkChecker;
		
	    /// <summary>
	    /// Also taken from the provider. It is used to install the driver, to add the printer and,
	    /// through Win32APIHelper, for the online check in the general-settings workflow.
	    /// </summary>
	    private static GARNOTIXDriverInstaller _garnotixDriverInstaller;

        

        /// <summary>
        /// Upper bound handed to each new enumerator: MoveNext keeps returning true while Current
        /// is at most this value. It starts at Constants.Progressmaxvalue. Changing it later
        /// affects only enumerators created afterwards, because ProcessEnum copies the int when it
        /// is built.
        /// </summary>
        public int ProgressValue { get; set; }

        /// <summary>
        /// Status token for the current step, such as "Upgrading_Firmware" or a Constants value.
        /// Many steps overwrite it, so it reflects the last step that set it. Being static, it is
        /// shared by every instance and enumerator.
        /// </summary>
        public static string CurrentStatus { set; get; }

        /// <summary>
        /// Secondary message set alongside CurrentStatus by the waiting-time, readiness and
        /// boot-mode helpers. It is static like CurrentStatus.
        /// </summary>
        public static string CurrentInformationMessage { set; get; }

        /// <summary>
        /// Workflow selector that ProcessCommands reads on every MoveNext. Changing it while an
        /// enumerator runs switches workflow without resetting Current, so the new workflow starts
        /// from whatever step number the old one reached.
        /// </summary>
        public static string CurrentWF { get; set; }

        /// <summary>
        /// Seeds the iteration limit and the start status, then copies the provider and two of its
        /// members into the static fields used by the nested enumerator.
        /// </summary>
        public ProgressProcessModel(GARNOTIXDataProvider garnotixDataProvider)
        {
            // The limit starts at the maximum progress value, which is also the value the Wi-Fi
            // settings workflow jumps to when it finishes.
            ProgressValue = Constants.Progressmaxvalue;
            // The status is static, so this also resets the status seen by any enumerator that is
            // already running.
            CurrentStatus = Constants.Started;
            _garnotixDataProvider = garnotixDataProvider;
            // Both members are read once here. If the provider later points those properties at
            // other objects, the static fields keep the old references until another instance is
            // constructed.
            _networkChecker = _garnotixDataProvider.NetworkChecker;
            _garnotixDriverInstaller = _garnotixDataProvider.GARNOTIXDriverInstaller;
           
        }

        /// <summary>
        /// The non-generic and generic enumerators behave the same way. Each returns a fresh
        /// ProcessEnum that starts at step 0 with the current ProgressValue as its limit, so
        /// enumerating twice runs the workflow twice from the beginning.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ProcessEnum(ProgressValue);
        }

        /// <summary>
        /// Used by foreach. Each call returns an independent enumerator with its own Current and
        /// instance flags, while the static status strings, static result flags and provider stay
        /// shared.
        /// </summary>
        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            return new ProcessEnum(ProgressValue);
        }

        /// <summary>
        /// This class handles the GARNOTIX Configuration workflow
        /// </summary>
        public class ProcessEnum : IEnumerator<int>
        {
            /// <summary>
            /// Set by SendRequest and read right after it. The command helpers clear it first, so a
            /// failed send is not mistaken for the previous command's success.
            /// </summary>
            private bool _isRequestSendSuccessfully;
            /// <summary>
            /// Shared result slot. The command helpers clear it, fill it from GetCompleteResponse,
            /// may force it false after extra checks, and return it. Helpers called in sequence
            /// overwrite it, so read it right after the call it belongs to.
            /// </summary>
            private bool _isGotResponseSuccessfully;
            /// <summary>
            /// Parsed reply of the last command, filled as an out argument of GetCompleteResponse.
            /// Element 0 is treated as the card's result code by the helpers that check it.
            /// </summary>
            private ArrayList _parsedResponse;
            /// <summary>
            /// Copy of ProgressValue taken at construction; MoveNext compares Current with it.
            /// </summary>
            private readonly int _iterations;
            /// <summary>
            /// Payload for the next command. Write helpers build a new list, read helpers set it to
            /// null, and SendRequest and GetCompleteResponse both receive it, so it must hold this
            /// command's payload before SendRequest is called.
            /// </summary>
            private ArrayList _data;
            /// <summary>
            /// Raw first reply of the last command. Null or an empty array is treated as no answer.
            /// </summary>
            private byte[] _firstResponse;
            /// <summary>
            /// Set by the port-name step of the Wi-Fi and Ethernet driver workflows. The
            /// settings-read step after it runs only when this is true.
            /// </summary>
            private bool _isGotPrinterPortName;
            /// <summary>
            /// Result of the Ethernet settings read in the Ethernet driver workflow.
            /// </summary>
            private bool _isGotEthernetSettings;
            /// <summary>
            /// Result of the Wi-Fi settings read. Network verification in the Wi-Fi driver workflow
            /// runs only while it is true.
            /// </summary>
            private bool _isGotWiFiSettings;
            /// <summary>
            /// Cable-check result in the Ethernet driver workflow. It starts true each time that
            /// step runs, so cards without command 0x180C skip the check and go straight to reading
            /// settings.
            /// </summary>
            private bool _isGotEthernetCableStatus;
            /// <summary>
            /// Gate for the IP-analysis steps in both driver workflows. It is set from
            /// CheckNetworkConnection, which returns false after its start state until its end
            /// state has run.
            /// </summary>
            private bool _isNetworkConnectionVerified;
            /// <summary>
            /// Result of the last connect attempt. The connect-Wi-Fi workflow uses it to decide
            /// whether to put back the error and status from before its rescan.
            /// </summary>
            private bool _isConnectSsid;
            /// <summary>
            /// Set true when there are no enterprise certificate files, or when their transfer
            /// succeeded; enterprise connects run only while it is true. Nothing here sets it back
            /// to false, so once set it stays true for the rest of this enumerator.
            /// </summary>
            private bool _isFileTransfered;
            /// <summary>
            /// Cached result of the network check. CheckNetworkConnection clears it at its start
            /// state, sets it at its end state, and returns the cached value on the steps between.
            /// </summary>
            private bool _isConnectionSuccess;

            /// <summary>
            /// Replaced with a new instance on every ProcessCommands call, so it carries nothing
            /// from one step to the next.
            /// </summary>
            public ProgressStateModel ProgressStateModel;

            #region Declaration for Set Configuration Data


            /// <summary>
            /// Version of the selected firmware file; 0 means unknown, and CheckFWVersion then
            /// skips all of its comparisons. For hardware below version 3 it comes from the stage 1
            /// file header, otherwise from firmware_version.txt.
            /// </summary>
            private double _currentFWVersionForUpdate;

            /// <summary>
            /// Image for upgrade stage 1. For hardware below version 3 it is the first command
            /// file; for version 3 and above it is the file named in firmware_version.txt. Stage 1
            /// does nothing while it is null.
            /// </summary>
            private byte[] _stage1FileData;

            /// <summary>
            /// Image for upgrade stage 2, filled only for hardware below version 3. Stage 2 returns
            /// at once while it is null.
            /// </summary>
            private byte[] _stage2FileData;

            /// <summary>
            /// Entry name taken from the third field of firmware_version.txt. It stays null when
            /// that file is missing or has fewer than three fields, and then no image is extracted.
            /// </summary>
            private string _fwFileName;

            /// <summary>
            /// Whole seconds left before the post-upgrade wait gives up, clamped at 0. It is public
            /// and set only by GetBPSReadyAfterFwUpgradeStages.
            /// </summary>
            public int RemainingTime;

            /// <summary>
            /// File path that SendRequest passes with each command it sends. The certificate loop
            /// sets it per file, and the connect and V3 transfer helpers clear it first so a
            /// certificate path is not sent with their commands.
            /// </summary>
            public string Currentfile;

                      

            #endregion

            /// <summary>
            /// Only stores the limit. Current starts at 0, so the first MoveNext runs step 0 of the
            /// selected workflow.
            /// </summary>
            public ProcessEnum(int iterations)
            {
                _iterations = iterations;
            }

            /// <summary>
            /// Reads the selected firmware archive into _stage1FileData and, for older hardware,
            /// _stage2FileData. Hardware below version 3 needs two named command files in the outer
            /// zip, and both must be present. Version 3 and above uses nested archives:
            /// upgrade_firmware.cmd in the outer zip is itself a zip holding bps&lt;hardware
            /// version&gt;.zip, whose firmware_version.txt names the image to extract. Any missing
            /// piece or exception sets IsErrorOccured with the invalid-file status, and nothing is
            /// thrown.
            /// </summary>
            public void UnZipSelectedFWFolder()
            {
                try
                {
                    // Simulator mode hands the whole job to SyranexBidiSimulatorHelper, which
                    // reports success as a bool.
                    if (!RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn)
                    {
                        // Below version 3 the version is read from the stage 1 header later on;
                        // the text file is used only for newer hardware.
                        if (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3)
                        {
                            // Cleared first so a failed extraction leaves null rather than an
                            // earlier archive's data; the null check below depends on it.
                            _stage1FileData = null;
                            _stage2FileData = null;

                            // The outer archive is opened from the file name. Both entries are
                            // read from this one stream, which works because each lookup rewinds
                            // to the first entry.
                            using (var zipStream = new ZipInputStream(GARNOTIXDataProvider.SelectedFWFileName))
                            {
                                // The two command-file names must match the stored entry names
                                // exactly, apart from letter case.
                                _stage1FileData = ExtractBinaryFile("transfer_firmware_dfu_bootloader_kernel_safefs.cmd", zipStream);
                                _stage2FileData = ExtractBinaryFile("transfer_firmware_dfu_rootfs_configfs.cmd", zipStream);

                                // Either image missing makes the whole archive invalid, because
                                // both stages run on this hardware.
                                if ((_stage1FileData == null) || (_stage2FileData == null))
                                {
                                    GARNOTIXDataProvider.IsErrorOccured = true;
                                    CurrentStatus = "Message_InvalidFWFileSeleted";
                                }
                            }
                        }
                        else
                        {
                            // Reset so a failed parse below leaves the version unknown and no file
                            // name, instead of values from an earlier archive.
                            _currentFWVersionForUpdate = 0.0;
                            _stage1FileData = null;
                            _fwFileName = null;

                            byte[] upgradeFirmwareData = null;
                            byte[] v8CombinedData = null;

                            using (var zipStream = new ZipInputStream(GARNOTIXDataProvider.SelectedFWFileName))
                            {
                                // The outer stream is closed after this one entry; the nested
                                // reads below work on in-memory copies.
                                upgradeFirmwareData = ExtractBinaryFile("upgrade_firmware.cmd", zipStream);
                            }

                            if (upgradeFirmwareData != null)
                            {
                                // The extracted bytes are opened as a zip of their own.
                                using (var zipStream = new ZipInputStream(new MemoryStream(upgradeFirmwareData)))
                                {
                                    // The inner archive name depends on the card: HardwareVersion
                                    // 3 gives "bps3.zip".
                                    string v8CombinedFileName = ("bps" + GARNOTIXDataProvider.HardwareVersion.ToString() + ".zip");

                                    v8CombinedData = ExtractBinaryFile(v8CombinedFileName, zipStream);
                                }
                            }

                            if (v8CombinedData != null)
                            {
                                using (var zipStream = new ZipInputStream(new MemoryStream(v8CombinedData)))
                                {
                                    // The text file and the image come from the same inner
                                    // archive; the rewind in SeekToEntryInZip lets both be read
                                    // from one stream.
                                    string txtContents = ExtractTextFile("firmware_version.txt", zipStream);

                                    if (!string.IsNullOrEmpty(txtContents))
                                    {
                                        // Sets _currentFWVersionForUpdate and _fwFileName. It may
                                        // flag an error while still storing both.
                                        ParseFWVersionDataFromTxt(txtContents);
                                    }

                                    // No file name means the text was missing or too short, so
                                    // _stage1FileData stays null and the check below flags the
                                    // archive.
                                    if (_fwFileName != null)
                                    {
                                        // Extracted by name from the same inner archive that held
                                        // the text file.
                                        _stage1FileData = ExtractBinaryFile(_fwFileName, zipStream);
                                    }
                                }
                            }

                            // Only stage 1 is used on this hardware, so only its image is checked.
                            if ((_stage1FileData == null))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                                CurrentStatus = "Message_InvalidFWFileSeleted";
                            }
                        }
                    }
                    else
                    {

                        // In the simulator no image is read here, so both image fields keep
                        // whatever they held, null on a fresh enumerator, and the upgrade stages
                        // return at once while they are null.
                        if (!SyranexBidiSimulatorHelper.UnZipSelectedFWFolder())
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            CurrentStatus = "Message_InvalidFWFileSeleted";
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while reading, such as a corrupt archive or a missing file, ends
                    // up here with the same invalid-file status as a missing entry.
                    GARNOTIXLog.WriteErrorLog(exception);
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    CurrentStatus = "Message_InvalidFWFileSeleted";
                }
            }

            /// <summary>
            /// Returns the bytes of the named entry, or null when the name or stream is null or the
            /// entry is not found. A using block on a null reference is allowed in C#, so the
            /// not-found case needs no extra check.
            /// </summary>
            private byte[] ExtractBinaryFile(string fileName, ZipInputStream zipStream)
            {
                byte[] data = null;
                if ((fileName != null) && (zipStream != null))
                {
                    using (MemoryStream memStream = ExtractFromZipInputStream(fileName, zipStream))
                    {
                        // ToArray copies the whole buffer regardless of the stream position, so
                        // the position CopyTo left behind does not matter here.
                        data = memStream?.ToArray();
                    }
                }
                return (data);
            }

            /// <summary>
            /// Returns the named entry as text, or null when it is absent. The reader uses UTF-8
            /// unless a byte-order mark at the start says otherwise.
            /// </summary>
            private string ExtractTextFile(string fileName, ZipInputStream zipStream)
            {
                string contents = null;
                if ((fileName != null) && (zipStream != null))
                {
                    using (var memStream = ExtractFromZipInputStream(fileName, zipStream))
                    {
                        if (memStream != null)
                        using (StreamReader reader = new StreamReader(memStream))
                        {
                            // CopyTo leaves the position at the end of the copied data, so without
                            // this rewind ReadToEnd would return an empty string.
                            reader.BaseStream.Position = 0;
                            contents = reader.ReadToEnd();
                        }
                    }
                }
                return (contents);
            }

            /// <summary>
            /// Copies the current entry of the stream into a new MemoryStream once SeekToEntryInZip
            /// has stopped on the named entry; reading from a ZipInputStream yields that entry's
            /// data. Returns null when the entry is missing. The caller owns and disposes the
            /// returned stream.
            /// </summary>
            private MemoryStream ExtractFromZipInputStream(string fileName, ZipInputStream zipStream)
            {
                MemoryStream extractedFile = null;

                if ((fileName != null) && (zipStream != null) && (SeekToEntryInZip(fileName, zipStream) != null))
                {
                    extractedFile = new MemoryStream();
                    zipStream.CopyTo(extractedFile);
                }

                return (extractedFile);
            }

            /// <summary>
            /// Rewinds the stream, then calls GetNextEntry until an entry's stored name equals
            /// fileName ignoring case, or until no entries remain. The stored name includes any
            /// folder part, so an entry inside a folder does not match a bare file name. Returns
            /// the matching entry with the stream positioned on its data, or null.
            /// </summary>
            private ZipEntry SeekToEntryInZip(string fileName, ZipInputStream zipStream)
            {
                ZipEntry zipEntry = null;
                bool endOfFile = false;

                // Without this rewind, a second lookup on the same stream would search only the
                // entries after the first match.
                zipStream.Position = 0;

                if ((fileName != null) && (zipStream != null))
                {
                    while (!endOfFile)
                    {
                        zipEntry = zipStream.GetNextEntry();
                        if (zipEntry == null)
                        {
                            endOfFile = true;
                        }
                        else
                        {
                            // Invariant, case-insensitive comparison: "Firmware_Version.TXT"
                            // matches "firmware_version.txt".
                            if (zipEntry.FileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                endOfFile = true;
                            }
                        }
                    }
                }

                return (zipEntry);
            }

            /// <summary>
            /// Compares the file's version with the card's FirmwareVersion and sets IsErrorOccured
            /// plus a status for rejected files. Traced with a card at 2.6: a file at 2.5 fails as
            /// older, a file at 2.6 passes with the same-firmware status and no error, and a file
            /// at 3.1 fails on hardware below version 3. An unknown version (0) passes without
            /// checks. The caller in this file does not use the return value and reads the flags
            /// instead.
            /// </summary>
            public bool CheckFWVersion()
            {
                try
                {

                    if (_currentFWVersionForUpdate > 0)
                    {
                        if (_currentFWVersionForUpdate < GARNOTIXDataProvider.FirmwareVersion)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            CurrentStatus = "Message_OlderFirmwareFileSelected";
                            return false;
                        }
                        // An equal version is allowed: only the status changes, and true is
                        // returned before the hardware and SKU checks run.
                        if (_currentFWVersionForUpdate.Equals(GARNOTIXDataProvider.FirmwareVersion))
                        {
                            CurrentStatus = Constants.MessageSameFirmwareFileSelected;
                            return true;
                        }
                        // A file at 3.0 or above is refused on hardware below version 3.
                        if (_currentFWVersionForUpdate >= 3)
                        {
                            if (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3)
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                                CurrentStatus = "Message_InvalidFWFileSeleted";
                                return false;
                            }
                        }

                        // Cards whose SKU model names Bluetooth Only are held at or below
                        // Constants.FWVersion1Point48; a higher file is refused.
                        if (GARNOTIXDataProvider.SKUModel.Contains("Bluetooth Only SKU"))
                        {
                            if (_currentFWVersionForUpdate > Constants.FWVersion1Point48)
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                                CurrentStatus = "Message_ForBTCardHigherFirmwareFileSelected";
                                return false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // An exception gives a different status from the other invalid-file paths, and
                    // the method still returns true.
                    GARNOTIXLog.WriteErrorLog(exception);
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    CurrentStatus = "Invalid_firmware_file";
                }


                return true;
            }

            /// <summary>
            /// Builds the version from two header bytes: byte 8 is the major part and byte 10 the
            /// minor part, joined with a dot and parsed. A header with 1 at offset 8 and 48 at
            /// offset 10 gives "1.48", stored as 1.48. The array must have at least 11 bytes; a
            /// shorter or null array throws into the caller's catch.
            /// </summary>
            private void ReadCurrentFWVersionFromFileData(byte[] fileData)
            {
                if (!RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn)
                {
                    Byte majorVersionByte = fileData[8];
                    Byte minorVersionByte = fileData[10];

                    string majorVersion = majorVersionByte.ToString(CultureInfo.InvariantCulture);
                    string minorVersion = minorVersionByte.ToString(CultureInfo.InvariantCulture);

                    string currentFWVersion = (majorVersion + "." + minorVersion);

                    // Parsed with the invariant culture because the string is built with a dot.
                    // Rounding keeps two decimal places.
                    _currentFWVersionForUpdate = Math.Round(double.Parse(currentFWVersion, CultureInfo.InvariantCulture), 2);
                }
                else
                {
                    _currentFWVersionForUpdate = SyranexBidiSimulatorHelper.ReadCurrentFWVersionFromFileData();
                }
            }

            /// <summary>
            /// Parses firmware_version.txt as comma-separated fields: a compatibility schema that
            /// must be below 2.0, a version whose whole part must equal HardwareVersion, and the
            /// image entry name. On hardware 3, "1.0,3.12,fw.img" passes and stores 3.12 and
            /// fw.img. Fields are used exactly as split, without trimming, so spaces or a line
            /// break around the name become part of the entry name looked up.
            /// </summary>
            private void ParseFWVersionDataFromTxt(string fileContents)
            {
                if (!RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn)
                {
                    GARNOTIXLog.WriteLogMsg("ReadFWVersionDataFromTxt:Started");
                    string[] resultArray = fileContents.Split(new[] { ',' });

                    // Fields beyond the third are ignored.
                    if (resultArray.Length >= 3)
                    {
                        double compatibilitySchema;

                        // The text file is parsed with the invariant culture, like the header path,
                        // so a decimal comma in the user's locale cannot change the result.
                        if ((double.TryParse(resultArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out compatibilitySchema) == false) || (compatibilitySchema >= 2.0))
                        {
                            GARNOTIXLog.WriteLogMsg("ReadFWVersionDataFromTxt:Invalid schema");
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            CurrentStatus = "Message_InvalidFWFileSeleted";
                        }

                        // If the version does not parse, TryParse leaves fwVersion at 0, so the
                        // hardware check below also flags the file unless HardwareVersion is 0.
                        double fwVersion;

                        if (double.TryParse(resultArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fwVersion) == false)
                        {
                            GARNOTIXLog.WriteLogMsg("ReadFWVersionDataFromTxt:Invalid firmware version");
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            CurrentStatus = "Message_InvalidFWFileSeleted";
                        }

                        // Only the whole part is compared: 3.12 truncates to 3 and matches
                        // hardware 3, while 2.9 does not.
                        if (Math.Truncate(fwVersion) != GARNOTIXDataProvider.HardwareVersion)
                        {
                            GARNOTIXLog.WriteLogMsg("ReadFWVersionDataFromTxt:Hardware does not match major firmware version");
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            CurrentStatus = "Message_InvalidFWFileSeleted";
                        }

                        // Stored even when a check above flagged the file. The problem is reported
                        // only through IsErrorOccured and CurrentStatus.
                        _currentFWVersionForUpdate = fwVersion;
                        _fwFileName = resultArray[2];

                        GARNOTIXLog.WriteLogMsg("ReadFwVersionDataFromTxt:End");

                    }
                    else
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        CurrentStatus = "Message_InvalidFWFileSeleted";
                        GARNOTIXLog.WriteLogMsg("ReadFWVersionDataFromTxt:Less than three arguments in firmware version file");
                    }
                }
                else
                {
                    _currentFWVersionForUpdate = SyranexBidiSimulatorHelper.ReadCurrentFWVersionFromFileData();
                }
            }

            /// <summary>
            /// Deletes the whole Constants.FWUpgradeUnzippedFolder directory under the temp path,
            /// subfolders included. It returns the per-file path built from that folder and the
            /// file name without extension, which is the path logged rather than the one deleted.
            /// On failure it flags an upgrade failure and returns null.
            /// </summary>
            private static string DeleteFWFolder(string filename)
            {
                try
                {
                    GARNOTIXLog.WriteLogMsg("DeleteFWFolder:Started");
                    string tempPath = Path.GetTempPath();
                    GARNOTIXLog.WriteLogMsg("Folder Path: " + tempPath);
                    // The temp path ends with a directory separator; remove it
                    tempPath = tempPath.Remove(tempPath.Length - 1, 1);
                    // For "pkg.zip" the path is the trimmed temp path, then the folder constant,
                    // then "pkg"; the constant must start with a separator for the result to be a
                    // valid path.
                    string deleteFolderPath = tempPath + Constants.FWUpgradeUnzippedFolder + Path.GetFileNameWithoutExtension(filename);
                    GARNOTIXLog.WriteLogMsg("DeleteFolderPath: " + deleteFolderPath);
                    if (Directory.Exists(tempPath + Constants.FWUpgradeUnzippedFolder))
                    {
                        Directory.Delete(tempPath + Constants.FWUpgradeUnzippedFolder, true);
                    }
                    GARNOTIXLog.WriteLogMsg("DeleteFWFolder:End");
                    return deleteFolderPath;
                }
                catch (Exception exception)
                {
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    CurrentStatus = Constants.MessageUpgradeFail;
                    GARNOTIXLog.WriteErrorLog(exception);
                    return null;
                }
            }

            #region IEnumerator Implementation

            /// <summary>
            /// Runs exactly one step of the workflow named by CurrentWF, then reports whether
            /// Current is still within the limit. With a limit of 100, a step that leaves Current
            /// at 101 makes this return false. The 100 ms sleep comes before every step.
            /// </summary>
            public bool MoveNext()
            {
                Thread.Sleep(100);
                ProcessCommands(CurrentWF);

                return Current <= _iterations;
            }

            /// <summary>
            /// Sends Current back to 0 but leaves every flag, cached response and file buffer as it
            /// is, so a restarted run sees results from the previous one.
            /// </summary>
            public void Reset()
            {
                GARNOTIXLog.WriteLogMsg("Reset: " + Current.ToString(CultureInfo.InvariantCulture));
                Current = 0;
            }

            /// <summary>
            /// Step counter. The workflows read it to pick their action, ProcessCommands advances
            /// it, and some workflows reset it or jump it directly.
            /// </summary>
            public int Current { get; private set; }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            /// <summary>
            /// Releases nothing: the enumerator's fields are managed objects, and the file buffers
            /// are left to the garbage collector.
            /// </summary>
            public void Dispose()
            {
                GC.SuppressFinalize(this);
            }
            #endregion

            #region Work Flow

            /// <summary>
            /// Advances Current after each step, so a state in the Constants tables equals the
            /// number of MoveNext calls made before it. Most workflows move by one, but some set
            /// Current themselves: connect-Wi-Fi jumps past its end state, and a factory reset that
            /// returns true jumps ahead by 75.
            /// </summary>
            private void ProcessCommands(string workflow)
            {
                try
                {
                    // The compatibility list is loaded once, on the first step of any workflow,
                    // before any IsMethodCompatibleForCurrentVersion check needs it.
                    if (CompatibleConfigCommandsModel.ConfigCommandsWithSpecificComaptibleFromVersionList == null)
                    {
                        CompatibleConfigCommandsModel.GetConfigCommandsAndComaptibleVersionList();
                    }

                    ProgressStateModel = new ProgressStateModel();

                    // A workflow name that matches no case, including null, does nothing. Current
                    // stays the same, so each MoveNext gives the same result.
                    switch (workflow)
                    {
                        // Each case pairs a ProgressStateModel state call with the workflow method
                        // and then advances Current by one; the workflow sees the value from
                        // before the increment.
                        case "USBWorkFlow":
                            ProgressStateModel.USBDriverWFState();
                            USBDriverWorkFlow();
                            Current++;
                            break;
                        case "EthernetWorkFlow":
                            ProgressStateModel.EthernetDriverWFState();
                            EthernetDriverWorkFlow();
                            Current++;
                            break;
                        case "AddPrinterFlow":
                            ProgressStateModel.AddPrinterWorkFlowState();
                            AddPrinterWorkFlow();
                            Current++;
                            break;
                        case "BonjourInstallationWF":
                            ProgressStateModel.BonjourInstallationFlowState();
                            BonjourInstallationFlow();
                            Current++;
                            break;
                        case "WiFiScanListWorkFlow":
                            ProgressStateModel.WiFiScanlistWFProgressState();
                            WiFiScanListWorkFlow();
                            Current++;
                            break;
                        case "WiFiWorkFlow":
                            ProgressStateModel.WiFiDriverWFProgressState();
                            WiFiDriverWorkFlow();
                            Current++;
                            break;
                        case "PCConfigSetupWF":
                            ProgressStateModel.InstallPCConfigSetupWFState();
                            InstallPCConfigSetup();
                            Current++;
                            break;
                        case "PCConfigWiFiSettingsWF":
                            ProgressStateModel.PCConfigWifiSettingsWFState();
                            PCConfigWifiSettingsWorkFlow();
                            Current++;
                            break;
                        case "PCConfigConnectWiFiWF":
                            ProgressStateModel.PCConfigConnectWiFiWFState();
                            PCConfigConnectWiFiWorkFlow();
                            // After a connect attempt the counter goes straight past the end state,
                            // so this workflow runs its single step only once.
                            Current = Constants.PCConfigConnectWiFiWFStates["PCConfigConnectWiFiWFEnds"];
                            Current++;
                            break;
                        case "PCConfigGeneralSettingsWF":
                            ProgressStateModel.PCConfigGeneralSettingsWFState();
                            PCConfigGeneralSettingsWorkFlow();
                            Current++;
                            break;
                        case "PCConfigGeneralSettingsFeatureEnableWF":
                            ProgressStateModel.PCConfigGeneralSettingsFeatureEnableWFState();
                            PCConfigGeneralSettingsFeatureEnableWorkFlow();
                            Current++;
                            break;
                        case "PCConfigNetworkSettingsWF":
                            ProgressStateModel.PCConfigNetworkSettingsWFState();
                            PCConfigNetworkSettingsWorkFlow();
                            Current++;
                            break;
                        case "PCConfigNetworkSettingsApplyButtonWF":
                            GARNOTIXLog.WriteLogMsg(Current.ToString());
                            ProgressStateModel.PCConfigNetworkSettingsApplyButtonWFState();
                            PCConfigNetworkSettingsApplyWorkFlow();
                            Current++;
                            break;
                        case "PCConfigWiFiDirectWF":
                            ProgressStateModel.PCConfigWiFiDirectWFState();
                            PCConfigWiFiDirectWorkFlow();
                            Current++;
                            break;
                        case "PCConfigWiFiDirectApplyButtonWF":
                            ProgressStateModel.PCConfigWiFiDirectApplyButtonWFState();
                            PCConfigWiFiDirectApplyButtonWorkFlow();
                            Current++;
                            break;
                        case "PCConfigBlueToothWF":
                            ProgressStateModel.PCConfigBlueToothWFState();
                            PCConfigBlueToothWorkFlow();
                            Current++;
                            break;
                        case "PCConfigPCConfigBlueToothApplyButtonWF":
                            ProgressStateModel.PCConfigBlueToothApplyButtonWFState();
                            PCConfigBlueToothApplyButtonWorkFlow();
                            Current++;
                            break;
                        case "PCConfigFactoryDefaultWF":
                            ProgressStateModel.PCConfigFactoryDefaultWFState();
                            if (PCConfigFactoryDefaultWorkFlow())
                            {
                                // The jump of 75 is applied whenever the reset command was
                                // attempted at the start state, whatever the command's own result.
                                // Any other step just advances by one.
                                Current = Current + 75;
                            }
                            else
                            {
                                Current++;
                            }
                            break;
                        case "PCConfigFWUpgradeWF":
                            ProgressStateModel.PCConfigFWUpgradeWFState();
                            PCConfigFWUpgradeWorkFlow();
                            Current++;
                            break;

                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }



            #region For PCConfig BlueTooth

            /// <summary>
            /// Reads the card's Bluetooth name, discoverable mode, encryption flag and PIN, one per
            /// step, in the order of the PCConfigBlueToothWFStates table. The checks are separate
            /// ifs, so two states sharing a value would both run in one step.
            /// </summary>
            private void PCConfigBlueToothWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigBlueToothWFStates["PCConfigBlueToothWFGetBluetoothName"])
                    {
                        ProcessGetBluetoothName();
                    }

                    if (Current == Constants.PCConfigBlueToothWFStates["PCConfigBlueToothWFGetBluetoothDiscover"])
                    {
                        ProcessGetBluetoothDiscover();
                    }

                    if (Current == Constants.PCConfigBlueToothWFStates["PCConfigBlueToothWFGetBluetoothEncryption"])
                    {
                        ProcessGetBluetoothEncryption();
                    }

                    if (Current == Constants.PCConfigBlueToothWFStates["PCConfigBlueToothWFGetBluetoothPIN"])
                    {
                        ProcessGetBluetoothPIN();
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }


            /// <summary>
            /// Template shared by the command helpers below: clear both flags, build _data, show
            /// the searching status through GetWaitingTime, send, and wait for the full reply only
            /// if the send succeeded. A failed send or reply sets IsErrorOccured with
            /// ConnectionErrorCode. Exceptions are logged and the flag is returned as it stood,
            /// which is false unless the reply arrived before the throw.
            /// </summary>
            private bool ProcessSetBluetoothName()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothName:Started");
                    GetWaitingTime("0x0803");
                    // The payload is the PC-side name as a single item, exactly as stored in
                    // GARNOTIXDataProvider.
                    _data.Add(GARNOTIXDataProvider.PCBluetoothName);
                    SendRequest("0x0803");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothName:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0803", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothName:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Same template as the name setter, with command 0x0807 and the PC-side mode as its
            /// only payload item.
            /// </summary>
            private bool ProcessSetBluetoothDiscover()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothDiscover:Started");
                    GetWaitingTime("0x0807");
                    _data.Add(GARNOTIXDataProvider.PCBluetoothMode);
                    SendRequest("0x0807");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothDiscover:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0807", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothDiscover:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same template with command 0x0811. The encryption setting is sent in its invariant
            /// string form.
            /// </summary>
            private bool ProcessSetBluetoothEncription()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothEncription:Started");
                    GetWaitingTime("0x0811");
                    _data.Add(GARNOTIXDataProvider.IsPCBlueToothEncription.ToString(CultureInfo.InvariantCulture));
                    SendRequest("0x0811");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothEncription:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0811", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothEncription:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same template with command 0x0805, plus a PIN fallback before sending.
            /// </summary>
            private bool ProcessSetBluetoothPIN()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothPIN:Started");
                    GetWaitingTime("0x0805");

                    // An empty PC-side PIN is replaced by the card's PIN and written back to the
                    // provider, so later reads of PCBlueToothPIN see the filled value. When both
                    // are empty, the empty value is sent.
                    if ((string.IsNullOrEmpty(GARNOTIXDataProvider.PCBlueToothPIN)) && (!string.IsNullOrEmpty(GARNOTIXDataProvider.GARNOTIXBlueToothPIN)))
                    {
                        GARNOTIXDataProvider.PCBlueToothPIN = GARNOTIXDataProvider.GARNOTIXBlueToothPIN;
                    }

                    _data.Add(GARNOTIXDataProvider.PCBlueToothPIN);
                    SendRequest("0x0805");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothPIN:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0805", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothPIN:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Read template: there is no payload, so _data is null for both the send and the
            /// reply, and the reply lands in _firstResponse and _parsedResponse.
            /// </summary>
            private bool ProcessGetBluetoothName()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothName:Started");
                    GetWaitingTime("0x0802");
                    // The getters send no payload, so SendRequest receives null.
                    _data = null;
                    SendRequest("0x0802");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothName:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0802", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothName:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same read template with command 0x0806.
            /// </summary>
            private bool ProcessGetBluetoothDiscover()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothDiscover:Started");
                    GetWaitingTime("0x0806");
                    _data = null;
                    SendRequest("0x0806");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothDiscover:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0806", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothDisconnect:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same read template with command 0x0810.
            /// </summary>
            private bool ProcessGetBluetoothEncryption()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothEncryption:Started");
                    GetWaitingTime("0x0810");
                    _data = null;
                    SendRequest("0x0810");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothEncryption:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0810", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothEncryption:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same read template with command 0x0804.
            /// </summary>
            private bool ProcessGetBluetoothPIN()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothPIN:Started");
                    GetWaitingTime("0x0804");
                    _data = null;
                    SendRequest("0x0804");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothPIN:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0804", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothPIN:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Writes the four Bluetooth settings in table order, one per step: name, discoverable
            /// mode, encryption, then PIN. A failing write flags the error but does not stop later
            /// steps from running.
            /// </summary>
            private void PCConfigBlueToothApplyButtonWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigBlueToothApplyWFStates["PCConfigBlueToothApplyWFGetBluetoothName"])
                    {
                        ProcessSetBluetoothName();
                    }

                    if (Current == Constants.PCConfigBlueToothApplyWFStates["PCConfigBlueToothWFApplyGetBluetoothDiscover"])
                    {
                        ProcessSetBluetoothDiscover();
                    }

                    if (Current == Constants.PCConfigBlueToothApplyWFStates["PCConfigBlueToothWFApplyGetBluetoothEncryption"])
                    {
                        ProcessSetBluetoothEncription();
                    }

                    if (Current == Constants.PCConfigBlueToothApplyWFStates["PCConfigBlueToothWFApplyGetBluetoothPIN"])
                    {
                        ProcessSetBluetoothPIN();
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            #endregion

            #region For PCConfig FWUpdate


            /// <summary>
            /// Runs the factory reset at the start state and returns true there even when the reset
            /// reply was bad, because the result of ProcessRestoreFactorySettings is not used.
            /// Every other step returns false.
            /// </summary>
            private bool PCConfigFactoryDefaultWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigFactoryDefaultWFStates["PCConfigFactoryDefaultWFStarts"])
                    {
                        ProcessRestoreFactorySettings();
                        return true;
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                return false;
            }

            /// <summary>
            /// Sends command 0x0017 with no payload. It calls GARNOTIXConfiguration.GetWaitingTime
            /// directly rather than the static helper, so CurrentStatus and
            /// CurrentInformationMessage are left alone. Success needs a non-empty first reply and
            /// a parsed result of 0.
            /// </summary>
            private bool ProcessRestoreFactorySettings()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = null;
                    GARNOTIXLog.WriteLogMsg("ProcessRestoreFactorySettings:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0017");
                    SendRequest("0x0017");

                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessRestoreFactorySettings:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0017", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        // An empty first reply fails the command even if GetCompleteResponse
                        // reported success.
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }

                        short intparsedResponse;
                        // Any problem reading element 0 becomes -1, so it counts as failure
                        // instead of throwing. This covers a null list, an empty list, and text
                        // that is not a number.
                        try
                        {
                            intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            intparsedResponse = -1;
                        }

                        // Only a result of exactly 0 is success: "0" passes, while "5" or an
                        // unreadable value fails.
                        if (intparsedResponse != 0)
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessRestoreFactorySettings:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Firmware upgrade, one state per step: unzip, version check, reading the MACs on
            /// older hardware, stage 1 (init, transfer, upgrade), stage 2 on hardware below version
            /// 3, writing the MACs back, and a final readiness wait or init check. Each block tests
            /// Current on its own, so the order of the ifs matters only where two blocks share a
            /// state, as the two WiFiMAC blocks do.
            /// </summary>
            public void PCConfigFWUpgradeWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFUnzipFolder"])
                    {
                        CurrentStatus = "Preparing_Device_for_Firmware_Upgradation";
                        UnZipSelectedFWFolder();
                    }

                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFCheckFWVersion"])
                    {
                        CurrentStatus = "Preparing_Device_for_Firmware_Upgradation";

                        // Older hardware takes its version from the stage 1 header; newer hardware
                        // already got it from firmware_version.txt during the unzip step.
                        if (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3)
                        {
                            ReadCurrentFWVersionFromFileData(_stage1FileData);
                        }

                        // The result is not checked here. A rejected file sets IsErrorOccured and
                        // the status, and the later steps still test only their own conditions.
                        CheckFWVersion();
                    }

                    // The Ethernet MAC is read only on older hardware with an Ethernet SKU, after
                    // a one-second pause.
                    if ((Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFGetEthMAC"]) && GARNOTIXDataProvider.SKUModel.Contains("Ethernet") && (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3))
                    {
                        CurrentStatus = "Connecting_To_Printer";
                        Thread.Sleep(Constants.Second);
                        ProcessGetEthMAC();
                    }

                    if ((Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFGetWiFiMAC"]) && GARNOTIXDataProvider.SKUModel.Contains("WiFi") && (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3))
                    {
                        CurrentStatus = "Connecting_To_Printer";
                        Thread.Sleep(Constants.Second);
                        ProcessGetWiFiMAC();
                    }

                    // Every step inside the stage 1 range calls ProcessStage1FWUpgrade, which acts
                    // on its own sub-states and shows the upgrading status between transfer and
                    // upgrade.
                    if ((Current >= Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1InitFWStarts"]) && (Current <= Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1UpgradeFWEnds"]))
                    {
                        ProcessStage1FWUpgrade();
                    }
                    // Stage 2 runs only on hardware below version 3, matching
                    // UnZipSelectedFWFolder, which fills _stage2FileData only there.
                    if ((Current >= Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2InitFWStarts"]) && (Current <= Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2UpgradeFWEnds"]) && (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3))
                    {
                        ProcessStage2FWUpgrade();
                    }

                    // The MAC writes come after both stages, in the Ethernet and Wi-Fi MAC states,
                    // with the same SKU and hardware conditions as the reads.
                    if ((Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFSetEthMAC"]) && GARNOTIXDataProvider.SKUModel.Contains("Ethernet") && (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3))
                    {
                        CurrentStatus = "Restoring_Device_Settings";
                        ProcessSetEthMAC();
                    }

                    if ((Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFWiFiMAC"]) && GARNOTIXDataProvider.SKUModel.Contains("WiFi") && (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3))
                    {
                        CurrentStatus = "Restoring_Device_Settings";
                        ProcessSetWiFiMAC();
                    }

                    // Shares its state with the Wi-Fi MAC write above, which runs first in the
                    // same step; this block then finishes the workflow.
                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFWiFiMAC"])
                    {
                        if (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3)
                        {
                            CurrentStatus = "GARNOTIX_Card_Restoration_is_Completed";
                            // Older hardware waits for the card to answer init again. Both
                            // arguments are the same minute, so the poll starts as the deadline is
                            // reached.
                            GetBPSReadyAfterFwUpgradeStages(60 * Constants.Second, 60 * Constants.Second);
                            Thread.Sleep(Constants.Second * 6);
                        }
                        else
                        {
                            CurrentStatus = Constants.FirmwareUpgradeInProgress;
                            Thread.Sleep(Constants.Second);
                            // Newer hardware does a single init and treats any result other than 0
                            // as an error.
                            ProcessGetBPSInitAndCheckResult();
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Sleeps sleepTime, then polls init until the first parsed element equals 0 or the
            /// deadline delayTime after the call passes. Both values are milliseconds, as
            /// AddMilliseconds and Thread.Sleep take them. With 60 s and 60 s the deadline falls as
            /// the sleep ends, so the do-while runs one poll and stops. Each pass clears
            /// IsErrorOccured and Errorcode, so unanswered polls leave no error behind.
            /// </summary>
            private void GetBPSReadyAfterFwUpgradeStages(int delayTime, int sleepTime)
            {
                try
                {
                    // The deadline is measured from before the sleep, so the sleep uses up part of
                    // it.
                    DateTime endTime = DateTime.Now.AddMilliseconds(delayTime);
                    Thread.Sleep(sleepTime);

                    do
                    {
                        ProcessGetBPSInit();
                        // Ready means a reply whose first parsed element equals the integer 0; the
                        // loop then records the time left and stops.
                        if ((_parsedResponse.Count > 0) && _parsedResponse[0].Equals(0))
                        {
                            TimeSpan timeSpan = endTime.Subtract(DateTime.Now);
                            // The whole time left in seconds: 1 minute 5 seconds left gives 65.
                            RemainingTime = (int)timeSpan.TotalSeconds;
                            if (RemainingTime < 0)
                            {

                                RemainingTime = 0;
                            }
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = Constants.Zero;
                            break;
                        }

                        TimeSpan remaining = endTime.Subtract(DateTime.Now);
                        RemainingTime = (int)remaining.TotalSeconds;
                        // With time left it waits a second before polling again; with none, the
                        // loop condition ends it.
                        if (RemainingTime < 0)
                        {
                            RemainingTime = 0;
                        }

                        else
                        {
                            Thread.Sleep(Constants.Second);
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = Constants.Zero;
                        }
                    } while (DateTime.Now <= endTime);
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Writes the stored Ethernet MAC back with command 0x0022. An empty stored MAC is
            /// first replaced by Constants.SyranexNullMACAddress, and any
            /// Constants.SyranexMACAddress part is removed before sending. Success needs a
            /// non-empty reply and a parsed result of 0.
            /// </summary>
            private bool ProcessSetEthMAC()
            {

                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;

                    if (string.IsNullOrEmpty(GARNOTIXDataProvider.EthernetMACAddress))
                    {
                        // The replacement is written back to the provider, not just used for this
                        // send.
                        GARNOTIXDataProvider.EthernetMACAddress = Constants.SyranexNullMACAddress;
                    }
                    _data = new ArrayList { GARNOTIXDataProvider.EthernetMACAddress.Contains(Constants.SyranexMACAddress) ? GARNOTIXDataProvider.EthernetMACAddress.Replace(Constants.SyranexMACAddress, string.Empty) : GARNOTIXDataProvider.EthernetMACAddress };

                    if (!string.IsNullOrEmpty(GARNOTIXDataProvider.EthernetMACAddress))
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetEthMAC:Started");
                        _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0022");
                        SendRequest("0x0022");
                        if (_isRequestSendSuccessfully)
                        {
                            GARNOTIXLog.WriteLogMsg("ProcessSetEthMAC:GetCompleteResponse strted");
                            _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0022", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                            if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                            {
                                _isGotResponseSuccessfully = false;
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }

                            short intparsedResponse;
                            try
                            {
                                intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                intparsedResponse = -1;
                            }

                            if (intparsedResponse != 0)
                            {
                                _isGotResponseSuccessfully = false;
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetEthMAC:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same as ProcessSetEthMAC for the Wi-Fi MAC, with command 0x0024, and without the
            /// emptiness check before sending.
            /// </summary>
            private bool ProcessSetWiFiMAC()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;

                    if (string.IsNullOrEmpty(GARNOTIXDataProvider.WiFiMACAddress))
                    {
                        GARNOTIXDataProvider.WiFiMACAddress = Constants.SyranexNullMACAddress;
                    }

                    _data = new ArrayList();
                    _data.Add(GARNOTIXDataProvider.WiFiMACAddress.Contains(Constants.SyranexMACAddress) ? GARNOTIXDataProvider.WiFiMACAddress.Replace(Constants.SyranexMACAddress, string.Empty) : GARNOTIXDataProvider.WiFiMACAddress);
                    GARNOTIXLog.WriteLogMsg("ProcessSetWiFiMAC:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0024");
                    SendRequest("0x0024");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetWiFiMAC:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0024", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }

                        short intparsedResponse;
                        try
                        {
                            intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            intparsedResponse = -1;
                        }

                        if (intparsedResponse != 0)
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetWiFiMAC:End");
                return _isGotResponseSuccessfully;
            }
            /// <summary>
            /// Stage 2 sub-steps: init at its init state, transfer of _stage2FileData, the
            /// upgrading status between transfer and upgrade, then the upgrade command. A
            /// successful upgrade is followed by the readiness wait, another minute of sleep and
            /// the stage-complete status.
            /// </summary>
            private void ProcessStage2FWUpgrade()
            {
                bool isSuccess = false;
                try
                {
                    // With no stage 2 image (newer hardware, or a failed unzip), every stage 2
                    // step does nothing.
                    if (_stage2FileData == null)
                    {
                        return;
                    }
                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2InitFW"])
                    {
                        ProcessInitFirmwareUpgrade();
                    }

                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2FWFileTransfer"])
                    {
                        ProcessFirmwareFileTransfer(_stage2FileData);
                    }

                    if ((Current > Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2FWFileTransfer"]) && (Current < Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2UpgradeFW"]))
                    {
                        CurrentStatus = "Upgrading_Firmware";
                    }

                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2UpgradeFW"])
                    {
                        isSuccess = ProcessUpgradeFirmware();
                    }

                    // isSuccess is local, so the wait runs only in the same step that sent the
                    // upgrade command and got result 0.
                    if (isSuccess && (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage2UpgradeFW"]))
                    {
                        GetBPSReadyAfterFwUpgradeStages(60 * Constants.Second, 60 * Constants.Second);
                        // A further full minute after the readiness poll, whatever the poll found,
                        // before the completion status is set.
                        Thread.Sleep(60 * Constants.Second);
                        CurrentStatus = "Firmware_Upgrade_stage_2_Of_2_Complete";
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Stage 1 follows the stage 2 pattern with _stage1FileData. The transfer uses the V3
            /// request on newer hardware, and the wait and stage-complete status apply only to
            /// older hardware.
            /// </summary>
            private void ProcessStage1FWUpgrade()
            {
                bool isSuccess = false;

                try
                {
                    if (_stage1FileData == null)
                    {
                        return;
                    }
                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1InitFW"])
                    {
                        ProcessInitFirmwareUpgrade();
                    }

                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1FWFileTransfer"])
                    {
                        if (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3)
                        {
                            ProcessFirmwareFileTransfer(_stage1FileData);
                        }
                        else
                        {
                            // Newer hardware sends the image bytes as the file-data argument of
                            // SendRequest instead of through the dedicated transfer call.
                            ProcessFirmwareFileTransferV3X(_stage1FileData);
                        }
                    }

                    if ((Current > Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1FWFileTransfer"]) && (Current < Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1UpgradeFW"]))
                    {
                        CurrentStatus = "Upgrading_Firmware";
                    }

                    if (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1UpgradeFW"])
                    {
                        isSuccess = ProcessUpgradeFirmware();
                    }

                    // The post-stage wait is for older hardware only; newer hardware finishes with
                    // the init check in the WiFiMAC state instead.
                    if (isSuccess && (Current == Constants.PCConfigFwUpgradeWFStates["PCConfigFwUpgradeWFStage1UpgradeFW"]) && (GARNOTIXDataProvider.HardwareVersion < Constants.HardwareVersion3))
                    {
                        GetBPSReadyAfterFwUpgradeStages(60 * Constants.Second, 60 * Constants.Second);
                        Thread.Sleep(60 * Constants.Second);
                        CurrentStatus = "Firmware_Upgrade_stage_1_Of_2_Complete";
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Sends command 0x0015 with no payload. It fails when the first reply is empty, when
            /// nothing was parsed, or when element 0 is not 0.
            /// </summary>
            private bool ProcessUpgradeFirmware()
            {
                try
                {
                    CurrentStatus = "Upgrading_Firmware";
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = null;
                    GARNOTIXLog.WriteLogMsg("ProcessUpgradeFirmware:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0015");
                    SendRequest("0x0015");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessUpgradeFirmware:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0015", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        // Unlike the similar checks elsewhere, an empty parsed list fails here
                        // before element 0 is read.
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero) || (_parsedResponse.Count < 1))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        else
                        {
                            short intparsedResponse;
                            try
                            {
                                intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                intparsedResponse = -1;
                            }

                            if (intparsedResponse != 0)
                            {
                                _isGotResponseSuccessfully = false;
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessUpgradeFirmware:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Transfers an image with SendFWFileTransferRequest after setting the static
            /// CurrentCommand to 0x0013. No waiting time is computed here, and _data is not reset,
            /// so the reply read passes whatever the previous command left in it.
            /// </summary>
            private bool ProcessFirmwareFileTransfer(byte[] fileData)
            {
                try
                {
                    CurrentStatus = "Transfering_Firmware_Data";
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessFirmwareFileTRansfer:Started");
                    GARNOTIXConfiguration.CurrentCommand = "0x0013";
                    // This call receives only the image bytes, so no _data payload goes out with
                    // the transfer.
                    _isRequestSendSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.SendFWFileTransferRequest(fileData);

                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessFirmwareFileTRansfer:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0013", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        else
                        {
                            short intparsedResponse;
                            try
                            {
                                intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                intparsedResponse = -1;
                            }

                            if (intparsedResponse != 0)
                            {
                                _isGotResponseSuccessfully = false;
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessFirmwareFileTRansfer:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Transfer for hardware version 3 and above: the waiting time for 0x0013, the image
            /// sent through SendFWXferRequestV3, then the same reply checks as the older transfer.
            /// </summary>
            private bool ProcessFirmwareFileTransferV3X(byte[] fileData)
            {
                try
                {
                    CurrentStatus = "Transfering_Firmware_Data";
                    // Cleared before and after the transfer, so no file path travels with it or
                    // with later commands.
                    Currentfile = null;
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessFirmwareFileTransferV3X:Started");

                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0013");

                    SendFWXferRequestV3(fileData);

                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessFirmwareFileTransferV3X:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0013", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        else
                        {
                            short intparsedResponse;
                            try
                            {
                                intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                intparsedResponse = -1;
                            }

                            if (intparsedResponse != 0)
                            {
                                _isGotResponseSuccessfully = false;
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                        }
                    }
                    Currentfile = null;
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessFirmwareFileTransferV3X:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Sends command 0x0011 with no payload to start a stage. It is checked like the reset
            /// and MAC commands, with element 0 required to be 0.
            /// </summary>
            private bool ProcessInitFirmwareUpgrade()
            {
                try
                {
                    CurrentStatus = "Initializing_transfer";
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = null;
                    GARNOTIXLog.WriteLogMsg("ProcessInitFirmwareUpgrade:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0011");
                    SendRequest("0x0011");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessInitFirmwareUpgrade:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0011", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }

                        short intparsedResponse;
                        try
                        {
                            intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            intparsedResponse = -1;
                        }

                        if (intparsedResponse != 0)
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessInitFirmwareUpgrade:End");
                return _isGotResponseSuccessfully;
            }



            #endregion

            #region For PCConfig Wifi Direct

            /// <summary>
            /// At its start state, and only if command 0x1103 is compatible, writes the Wi-Fi
            /// Direct settings when the card has Wi-Fi Direct on, then jumps to the end state.
            /// ProcessCommands adds one, so the workflow ends after this step. Without
            /// compatibility, Current just advances by one.
            /// </summary>
            private void PCConfigWiFiDirectApplyButtonWorkFlow()
            {
                try
                {
                    if ((Current == Constants.PCConfigWiFiDirectApplyButtonWFStates["PCConfigWiFiDirectApplyButtonWFStarts"]) && (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1103")))
                    {
                        if (GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled)
                        {
                            ProcessSetWiFidirectSettings(GARNOTIXDataProvider.PCWiFiDirectMode, RenreTixInitialization.GlobalSettingsProvider.WiFiDirectIPAddress, GARNOTIXDataProvider.PCWiFiDirectSSID, GARNOTIXDataProvider.PCWiFiDirectPassKey);
                        }
                        Current = Constants.PCConfigWiFiDirectApplyButtonWFStates["PCConfigWiFiDirectApplyButtonWFEnds"];
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Builds four items, each followed by Constants.ASCIIFor31: the mode as an invariant
            /// number, the IP prefixed with Constants.IP, the SSID and the passkey. Failure sets
            /// IsErrorOccured but leaves Errorcode unchanged.
            /// </summary>
            private bool ProcessSetWiFidirectSettings(int wifiDirectMode, IPAddress wifiDirectIPAddress, string wifiDirectSSIDName, string wifiDirectPasskey)
            {

                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;

                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetWiFidirectSettings:Started");
                    GetWaitingTime("0x1103");
                    // The mode is formatted invariantly, so 2 is sent as "2" in any locale.
                    _data.Add(wifiDirectMode.ToString(CultureInfo.InvariantCulture) + Constants.ASCIIFor31);
                    _data.Add(Constants.IP + wifiDirectIPAddress + Constants.ASCIIFor31);
                    _data.Add(wifiDirectSSIDName + Constants.ASCIIFor31);
                    _data.Add(wifiDirectPasskey + Constants.ASCIIFor31);
                    SendRequest("0x1103");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetWiFidirectSettings:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1103", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }
                    if (!_isGotResponseSuccessfully)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetWiFidirectSettings:End");
                return _isGotResponseSuccessfully;
            }



            /// <summary>
            /// Reads the Wi-Fi Direct settings once at the start state when command 0x1102 is
            /// compatible and Wi-Fi Direct is on, then jumps to the end state either way.
            /// </summary>
            private void PCConfigWiFiDirectWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigWiFiDirectWFStates["PCConfigWiFiDirectWFStarts"])
                    {
                        if ((CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1102")) && (GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled))
                        {
                            ProcessGetWiFidirectSettings();
                        }
                        Current = Constants.PCConfigWiFiDirectWFStates["PCConfigWiFiDirectWFEnds"];
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Read template for 0x1102 with no error flag on failure; only the return value
            /// reports it.
            /// </summary>
            private bool ProcessGetWiFidirectSettings()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetWiFidirectSettings:Started");
                    GetWaitingTime("0x1102");
                    _data = null;
                    SendRequest("0x1102");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetWiFidirectSettings:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1102", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetWiFidirectSettings:End");
                return _isGotResponseSuccessfully;
            }


            #endregion

            #region For PCConfig Network Settings Apply button

            /// <summary>
            /// Writes the IP settings to whichever interface is active, then the DNS servers, each
            /// followed by a read-back when the write succeeded. Wi-Fi is checked first, so with
            /// both flags set only Wi-Fi is written.
            /// </summary>
            private void PCConfigNetworkSettingsApplyWorkFlow()
            {
                try
                {
                    GARNOTIXLog.WriteLogMsg(Constants.PCConfigNetworkSettingsApplyButtonWFStates.Count.ToString());
                    if (Current == Constants.PCConfigNetworkSettingsApplyButtonWFStates["ProcessSetSettingsForPCConfigNetworkSettingsApplyButton"])
                    {
                        GARNOTIXLog.WriteLogMsg(GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled.ToString());
                        if (GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled)
                        {
                            GARNOTIXLog.WriteLogMsg("inside PCConfigNetworkSettingsApplyWorkFlow");
                            if (ProcessSetWiFiSettings(GARNOTIXDataProvider.IsPCDHCPEnabled, GARNOTIXDataProvider.PCIpAddress, GARNOTIXDataProvider.PCSubnetMask, GARNOTIXDataProvider.PCGateway))
                            {
                                // The read-back runs only after a successful write.
                                ProcessGetWiFiSettings();
                            }
                        }

                        else if (GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled)
                        {
                            if (ProcessSetEthernetSettings(GARNOTIXDataProvider.IsPCDHCPEnabled, GARNOTIXDataProvider.PCIpAddress, GARNOTIXDataProvider.PCSubnetMask, GARNOTIXDataProvider.PCGateway))
                            {
                                ProcessGetEthernetSettings();
                            }
                        }

                    }

                    // The DNS servers are written on the next step, which then ends the workflow.
                    if (Current == Constants.PCConfigNetworkSettingsApplyButtonWFStates["ProcessSetDNSServersForPCConfigNetworkSettingsApplyButton"])
                    {
                        GARNOTIXLog.WriteLogMsg("inside ProcessSetDNSServers");

                        // The write is sent even when both DNS servers are null; the payload list
                        // is then empty.
                        if (ProcessSetDNSServers(GARNOTIXDataProvider.PCPrimaryDNSServer, GARNOTIXDataProvider.PCSecondaryDNSServer))
                        {
                            ProcessGetDNSServers();
                        }
                        Current = Constants.PCConfigNetworkSettingsApplyButtonWFStates["PCConfigNetworkSettingsApplyButtonWFEnds"];
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            #endregion

            #region For PCConfig General Settings FeatureEnable Button

            /// <summary>
            /// Turns the selected feature on or off at the start state, switching other interfaces
            /// off first where the branch requires it. It then waits two seconds and reads back the
            /// status of each interface the SKU has. Most changes are chained on the previous one's
            /// result, so a failed off-switch stops the on-switch that follows it.
            /// </summary>
            private void PCConfigGeneralSettingsFeatureEnableWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigGeneralSettingsFeatureEnableWFStates["PCConfigGeneralSettingsFeatureEnableWFStarts"])
                    {
                        String feature = GARNOTIXDataProvider.ConfigFeatureSelected;
                        // Starts true so that, when command 0x1101 is not compatible, the Wi-Fi
                        // Direct step counts as done and the following step still runs.
                        bool isWiFiDirectOff = true;

                        switch (feature)
                        {
                            // Enabling Wi-Fi Direct turns Wi-Fi off first, and Wi-Fi Direct is
                            // switched on only if that worked.
                            case "WiFiDirect":
                                if (GARNOTIXDataProvider.FeatureEnabled)
                                {
                                    if (ProcessSetWiFiStatus(false))
                                    {
                                        if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                                        {
                                            ProcessSetWiFidirectStatus(true);
                                        }
                                    }
                                }

                                else
                                {
                                    // Disabling Wi-Fi Direct turns it off, then turns Wi-Fi back
                                    // on unless Ethernet is the active interface.
                                    if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                                    {
                                        isWiFiDirectOff = ProcessSetWiFidirectStatus(false);
                                    }
                                    if (isWiFiDirectOff)
                                    {
                                        if (GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled == false)
                                        {
                                            ProcessSetWiFiStatus(true);
                                        }
                                    }
                                }
                                break;
                            // Enabling Wi-Fi turns Ethernet off on SKUs that have it, then Wi-Fi
                            // Direct off, then Wi-Fi on, each step depending on the one before.
                            case "WiFi":

                                if (GARNOTIXDataProvider.FeatureEnabled)
                                {
                                    if (GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                                    {
                                        if (ProcessSetEthernetStatus(false))
                                        {
                                            if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                                            {
                                                isWiFiDirectOff = ProcessSetWiFidirectStatus(false);
                                            }
                                            if (isWiFiDirectOff)
                                            {
                                                ProcessSetWiFiStatus(true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                                        {
                                            isWiFiDirectOff = ProcessSetWiFidirectStatus(false);
                                        }
                                        if (isWiFiDirectOff)
                                        {
                                            ProcessSetWiFiStatus(true);
                                        }
                                    }

                                }
                                else
                                {
                                    // Disabling Wi-Fi turns it off, then turns Ethernet on when
                                    // the SKU has it, or Wi-Fi Direct otherwise.
                                    if (ProcessSetWiFiStatus(false))
                                    {
                                        if (GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                                        {
                                            ProcessSetEthernetStatus(true);
                                        }
                                        else
                                        {
                                            if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                                            {
                                                ProcessSetWiFidirectStatus(true);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Enabling Ethernet turns Wi-Fi off on Wi-Fi SKUs, then turns Ethernet
                            // on whether or not the Wi-Fi change worked.
                            case "Ethernet":
                                if (GARNOTIXDataProvider.FeatureEnabled)
                                {
                                    if (GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                                    {
                                        ProcessSetWiFiStatus(false);
                                    }
                                    ProcessSetEthernetStatus(true);
                                }
                                else
                                {
                                    // Disabling Ethernet turns Wi-Fi on afterwards only for Wi-Fi
                                    // SKUs where Wi-Fi Direct is not the active mode.
                                    if (ProcessSetEthernetStatus(false))
                                    {
                                        if ((GARNOTIXDataProvider.SKUModel.Contains("WiFi")) && !GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled)
                                        {
                                            ProcessSetWiFiStatus(true);
                                        }
                                    }
                                }
                                break;
                            case "Bluetooth":
                                // Bluetooth is switched directly and read back on success; the SKU
                                // read-back below reads it again.
                                if (ProcessSetBluetoothStatus(GARNOTIXDataProvider.FeatureEnabled))
                                {

                                    ProcessGetBluetoothStateStatus();
                                }
                                break;
                        }
                        Thread.Sleep(2000);

                        // Read-backs follow the SKU, not the selected feature. A Wi-Fi SKU reads
                        // Wi-Fi and, when 0x1100 is compatible, Wi-Fi Direct, whichever feature
                        // was changed.
                        if (GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                        {
                            ProcessGetEthernetStatus();
                        }

                        if (GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                        {
                            ProcessGetWiFiStatus();
                            if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1100"))
                            {
                                ProcessGetWiFiDirectStatus();
                            }
                        }
                        if (GARNOTIXDataProvider.SKUModel.Contains("Bluetooth"))
                        {
                            ProcessGetBluetoothStateStatus();
                        }
                    }

                    // The test repeats the one above because Current has not changed in between;
                    // it ends the workflow after its single step.
                    if (Current == Constants.PCConfigGeneralSettingsFeatureEnableWFStates["PCConfigGeneralSettingsFeatureEnableWFStarts"])
                    {
                        Current = Constants.PCConfigGeneralSettingsFeatureEnableWFStates["PCConfigGeneralSettingsFeatureEnableWFEnds"];
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Sends the requested state as "True" or "False" with command 0x0801. Failure is only
            /// returned, not flagged.
            /// </summary>
            private bool ProcessSetBluetoothStatus(bool btStatus)
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothStatus:Started");
                    GetWaitingTime("0x0801");
                    _data.Add(btStatus.ToString(CultureInfo.InvariantCulture));
                    SendRequest("0x0801");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0801", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetBluetoothStatus:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Firmware below Constants.BPS2FWversion returns true without sending, so callers
            /// treat Wi-Fi Direct as already switched. Otherwise it sends "True" or "False" with
            /// 0x1101, and failure is only returned, not flagged.
            /// </summary>
            private bool ProcessSetWiFidirectStatus(bool wifiDirectStaus)
            {


                try
                {

                    if (GARNOTIXDataProvider.FirmwareVersion < Constants.BPS2FWversion)
                    {
                        GARNOTIXLog.WriteLogMsg("FWVersion not supported for WiFi Direct");
                        return true;
                    }

                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetWiFidirectStatus:Started");
                    GetWaitingTime("0x1101");
                    _data.Add(wifiDirectStaus.ToString(CultureInfo.InvariantCulture));
                    SendRequest("0x1101");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetWiFidirectStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1101", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetWiFidirectStatus:End");
                return _isGotResponseSuccessfully;
            }


            #endregion

            #region For PCConfig NetworkSettings

            /// <summary>
            /// Reads the active interface's IP settings, then the DNS servers at the second state,
            /// which also ends the workflow. Ethernet is checked first here, the reverse of the
            /// apply workflow's order.
            /// </summary>
            private void PCConfigNetworkSettingsWorkFlow()
            {
                try
                {

                    if (Current == Constants.PCConfigNetworkSettingsWFStates["ProcessGetSettingsForPCConfigNetworkSettings"])
                    {
                        if (GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled)
                        {
                            ProcessGetEthernetSettings();
                        }
                        else if (GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled)
                        {
                            ProcessGetWiFiSettings();
                        }
                    }

                    if (Current == Constants.PCConfigNetworkSettingsWFStates["ProcessGetDNSServersForPCConfigNetworkSettings"])
                    {
                        // Current is moved before the read; the read does not look at Current, so
                        // the order has no effect on it.
                        Current = Constants.PCConfigNetworkSettingsWFStates["PCConfigNetworkSettingsWFEnds"];
                        ProcessGetDNSServers();
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Read template for 0x1808; an empty first reply sets the error flag.
            /// </summary>
            private bool ProcessGetDNSServers()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetDNSServers:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1808");
                    _data = null;
                    SendRequest("0x1808");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetDNSServers:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1808", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetDNSServers:End");
                return _isGotResponseSuccessfully;
            }

            #endregion

            #region For PCConfig General Settings

            /// <summary>
            /// Collects the card's general settings, one read per state: init with the printer
            /// online check, Ethernet MAC, host name and port name, Wi-Fi MAC, Wi-Fi, Ethernet and
            /// Wi-Fi Direct status, and Bluetooth status. Each read is followed by a short sleep.
            /// </summary>
            private void PCConfigGeneralSettingsWorkFlow()
            {
                try
                {

                    if (Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetBPSInitForGeneralSettings"])
                    {
                        _garnotixDriverInstaller.Win32APIHelper.CheckPrinterOnlineAndDriverInstalled(RenreTixInitialization.GlobalSettingsProvider.InstallPrinterName);
                        // Init is skipped while IsFWUpgradeSuccess is set; the 11-second sleep
                        // follows either way.
                        if (!GARNOTIXDataProvider.IsFWUpgradeSuccess)
                        {
                            ProcessGetBPSInit();
                        }

                        Thread.Sleep(Constants.Second * 11);
                    }

                    // Each interface read runs only when the SKU model contains that interface's
                    // name; on other SKUs the step passes without sending anything.
                    if ((Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetEthMACForGeneralSettings"]) && GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                    {
                        ProcessGetEthMAC();

                        Thread.Sleep(Constants.Second);
                    }

                    if (Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetPrinterPortNameForPCConfigGeneralSettings"])
                    {
                        ProcessGetHostName();
                        // The port name is Constants.PrinterName, an underscore and the host name
                        // just read; with a host name "card1" it ends in "_card1".
                        GARNOTIXDataProvider.PrinterPortName = Constants.PrinterName + "_" + GARNOTIXDataProvider.PCHostName;
                    }

                    if ((Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetWiFiMACPCConfigForGeneralSettings"]) && GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                    {
                        ProcessGetWiFiMAC();

                        Thread.Sleep(500);
                    }

                    if ((Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetWiFiStatusPCConfigForGeneralSettings"]) && GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                    {
                        ProcessGetWiFiStatus();
                        Thread.Sleep(Constants.Second);
                    }

                    if ((Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetEthernetStatusPCConfigForGeneralSettings"]) && GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                    {
                        ProcessGetEthernetStatus();
                        Thread.Sleep(Constants.Second);
                    }

                    if ((Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetWiFiDirectStatusPCConfigForGeneralSettings"]) && GARNOTIXDataProvider.SKUModel.Contains("WiFi") && (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1100")))
                    {
                        ProcessGetWiFiDirectStatus();
                        Thread.Sleep(Constants.Second);
                    }

                    if (Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetBluetoothStateStatusPCConfigForGeneralSettings"])
                    {
                        // The Bluetooth status is read on firmware up to
                        // Constants.FWVersion1Point48 whatever the SKU, and on newer firmware only
                        // for Bluetooth SKUs.
                        if ((GARNOTIXDataProvider.FirmwareVersion <= Constants.FWVersion1Point48) || (GARNOTIXDataProvider.SKUModel.Contains("Bluetooth")))
                        {
                            ProcessGetBluetoothStateStatus();
                            Thread.Sleep(500);
                        }
                    }

                    // Reaching the port-name state also ends the workflow: Current jumps to the
                    // end value and ProcessCommands adds one, so states numbered above the
                    // port-name state are not stepped through.
                    if (Current == Constants.PCConfigGeneralSettingsWFStates["ProcessGetPrinterPortNameForPCConfigGeneralSettings"])
                    {
                        Current = Constants.PCConfigGeneralSettingsWFStates["PCConfigGeneralSettingsWorkFlowForGeneralSettingsEnds"];
                    }
                }

                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }
            /// <summary>
            /// Reads the Wi-Fi MAC with 0x0023 and clears IsErrorOccured once a request was sent,
            /// whatever the reply, so a failed reply is not reported as an error.
            /// </summary>
            private bool ProcessGetWiFiMAC()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetWifiMac:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0023");
                    _data = null;
                    SendRequest("0x0023");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetWifiMac:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0023", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        GARNOTIXDataProvider.IsErrorOccured = false;
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetWifiMac:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same as the Wi-Fi MAC read for the Ethernet MAC, with 0x0021.
            /// </summary>
            private bool ProcessGetEthMAC()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetEthMAC:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0021");
                    _data = null;
                    SendRequest("0x0021");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetEthStatus:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0021", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        GARNOTIXDataProvider.IsErrorOccured = false;
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetEthMAC:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Reads the Ethernet status with 0x1800. A failed reply is an error only for
            /// GenericUSBErrorCode or GenericResponseErrorCode; other codes clear the flag.
            /// </summary>
            private bool ProcessGetEthernetStatus()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetEthStatus:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1800");
                    _data = null;
                    SendRequest("0x1800");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetEthStatus:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1800", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }

                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetEthStatus:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same error rule as the Ethernet status read, for Wi-Fi Direct with 0x1100.
            /// </summary>
            private bool ProcessGetWiFiDirectStatus()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetWiFiDirectStatus:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1100");
                    _data = null;
                    SendRequest("0x1100");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetWiFiDirectStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1100", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }

                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetWiFiDirectStatus:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same error rule for the Bluetooth status, with 0x0800.
            /// </summary>
            private bool ProcessGetBluetoothStateStatus()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothStateStatus:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0800");
                    _data = null;
                    SendRequest("0x0800");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothStateStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0800", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);

                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }

                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetBluetoothStateStatus:End");
                return _isGotResponseSuccessfully;
            }

            #endregion

            #region For PCConfig ConnectWiFi

            /// <summary>
            /// Connects the card to a Wi-Fi network at the start state, then rescans and refreshes
            /// the network list and connection details. The network comes from the scan selection
            /// when CurrentSelectedWiFiList is set, otherwise from the manually entered Other
            /// fields. Personal networks use 0x100E when compatible, else 0x101A; enterprise
            /// networks first transfer certificate files, then use 0x1018 when compatible, else
            /// 0x1019.
            /// </summary>
            private void PCConfigConnectWiFiWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigConnectWiFiWFStates["PCConfigConnectWiFiWFStarts"])
                    {
                        // No certificate files means there is nothing to transfer, so the
                        // enterprise connect may go ahead.
                        if (GARNOTIXDataProvider.EnterPriseFileDetails == null || GARNOTIXDataProvider.EnterPriseFileDetails.Count <= 0)
                        {
                            _isFileTransfered = true;
                        }

                        if (GARNOTIXDataProvider.CurrentSelectedWiFiList != null)
                        {
                            // Constants.WiFiList[9] selects the column compared with the network
                            // types; columns 3 and 2 are passed as the security and SSID
                            // arguments.
                            if (GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[9]] == Constants.Personal)
                            {
                                if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x100E"))
                                {
                                    _isConnectSsid = ProcessConnectSSID(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                }
                                else
                                {
                                    _isConnectSsid = ProcessConnectSSID1(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                }
                            }
                            else if (GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[9]] == Constants.Enterprise)
                            {
                                if (GARNOTIXDataProvider.EnterPriseFileDetails != null)
                                {
                                    if (ProcessInitiateFileTransfer())
                                    {
                                        _isFileTransfered = true;
                                    }
                                }
                                if (_isFileTransfered)
                                {
                                    if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1018"))
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                    }
                                    else
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID1(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Manual entries have their security names normalised first: the two
                            // WEP spellings with a space map to WEP64 and WEP128, and any name
                            // containing WPAWPA2 becomes WPAAuto. The normalised value is written
                            // back to the provider.
                            if (GARNOTIXDataProvider.OtherNetworkType == Constants.Personal)
                            {
                                if (GARNOTIXDataProvider.OtherPersonalSecurity == Constants.WEPSpace64)
                                {
                                    GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WEP64;
                                }
                                if (GARNOTIXDataProvider.OtherPersonalSecurity == Constants.WEPSpace128)
                                {
                                    GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WEP128;
                                }
                                if (GARNOTIXDataProvider.OtherPersonalSecurity.Contains(Constants.WPAWPA2))
                                {
                                    GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WPAAuto;
                                }

                                if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x100E"))
                                {
                                    _isConnectSsid = ProcessConnectSSID(GARNOTIXDataProvider.OtherPersonalSecurity, GARNOTIXDataProvider.OtherPersonalSSID);
                                }
                                else
                                {
                                    _isConnectSsid = ProcessConnectSSID1(GARNOTIXDataProvider.OtherPersonalSecurity, GARNOTIXDataProvider.OtherPersonalSSID);
                                }
                            }

                            else if (GARNOTIXDataProvider.OtherNetworkType == Constants.Enterprise)
                            {
                                if (GARNOTIXDataProvider.OtherEnterpriseSecurity.Contains(Constants.WPAWPA2))
                                {
                                    GARNOTIXDataProvider.OtherEnterpriseSecurity = Constants.WPAAuto;
                                }

                                // A failed certificate transfer leaves _isFileTransfered false,
                                // unless it was already set earlier in this enumerator, so no
                                // connect is sent.
                                if (GARNOTIXDataProvider.EnterPriseFileDetails != null)
                                {
                                    if (ProcessInitiateFileTransfer())
                                    {
                                        _isFileTransfered = true;
                                    }
                                }
                                if (_isFileTransfered)
                                {
                                    if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1018"))
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID(GARNOTIXDataProvider.OtherEnterpriseSecurity, GARNOTIXDataProvider.OtherEnterpriseSSID);
                                    }
                                    else
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID1(GARNOTIXDataProvider.OtherEnterpriseSecurity, GARNOTIXDataProvider.OtherEnterpriseSSID);
                                    }
                                }

                            }
                        }



                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }



                // After the attempt, the network list and connection details are refreshed. Those
                // reads can clear IsErrorOccured and replace CurrentStatus, so a failed connect's
                // error and status are saved first and put back afterwards.
                if (CurrentWF == "PCConfigConnectWiFiWF")
                {


                    bool isErrorOccured = false;
                    string currentStatus = string.Empty;
                    // Saved only when the connect failed; after a successful connect the refresh
                    // results stand.
                    if (!_isConnectSsid)
                    {

                        isErrorOccured = GARNOTIXDataProvider.IsErrorOccured;
                        currentStatus = CurrentStatus;

                    }

                    ProcessScanSSID();
                    ProcessGetSSIDs();
                    ProcessGetWiFiSettingsConnectedDetails();

                    if (isErrorOccured)
                    {
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        CurrentStatus = currentStatus;
                    }
                }
            }

            #endregion

            #region For PCConfig WiFi Settings

            /// <summary>
            /// Reads the Wi-Fi status, scans, fetches the SSID list and then the connected details,
            /// one per state. The last state sets Current to Constants.Progressmaxvalue, so after
            /// the increment Current is one above it, and MoveNext returns false when the limit is
            /// the default ProgressValue.
            /// </summary>
            private void PCConfigWifiSettingsWorkFlow()
            {
                try
                {
                    if (Current == Constants.PCConfigWiFiSettingsWFStates["ProcessGetWiFiStatusPCConfigWifiSettings"])
                    {
                        ProcessGetWiFiStatus();
                    }
                    if (Current == Constants.PCConfigWiFiSettingsWFStates["ProcessScanSSIDPConfigWifiSettings"])
                    {
                        ProcessScanSSID();
                    }
                    if (Current == Constants.PCConfigWiFiSettingsWFStates["ProcessGetSSIDsPCConfigWifiSettings"])
                    {
                        ProcessGetSSIDs();
                    }
                    if (Current == Constants.PCConfigWiFiSettingsWFStates["ProcessGetWiFiSettingsConnectedDetailsWifiSettingsStarts"])
                    {
                        ProcessGetWiFiSettingsConnectedDetails();
                        Current = Constants.Progressmaxvalue;
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            #endregion

            #region For PCConfig Setup


            /// <summary>
            /// Installs the PC-side setup at the start state only; it has no catch of its own, so a
            /// throw is handled by ProcessCommands.
            /// </summary>
            private void InstallPCConfigSetup()
            {
                if (Current == Constants.InstallPCConfigSetupWFStates[Constants.InstallPCConfigSetupWFStarts])
                {
                    _garnotixDataProvider.AppInstaller.InstallPcConfigSetup();
                }
            }

            #endregion
            #region For WiFi Driver
            /// <summary>
            /// Configures the card for Wi-Fi and checks the result, one state per step: set the
            /// clock for enterprise networks, connect, get the port name, read the Wi-Fi settings,
            /// push settings, verify the network connection and analyse the IP. The later stages
            /// are gated on flags left by earlier ones: settings need the port name, verification
            /// needs the settings, and analysis needs a verified connection.
            /// </summary>
            public void WiFiDriverWorkFlow()
            {
                try
                {
                    // The card's clock is set only for enterprise networks, whether they come from
                    // the scan selection or the manual entry.
                    if (Current == Constants.WiFiDriverWFStates[Constants.ProcessSetDateAndTime])
                    {
                        if ((GARNOTIXDataProvider.CurrentSelectedWiFiList != null) && (GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[9]] == Constants.Enterprise))
                        {
                            ProcessSetDateAndTime();
                        }
                        else if (GARNOTIXDataProvider.OtherNetworkType == Constants.Enterprise)
                        {
                            ProcessSetDateAndTime();
                        }
                    }

                    // This connect branch matches the one in PCConfigConnectWiFiWorkFlow, without
                    // the rescan afterwards.
                    if (Current == Constants.WiFiDriverWFStates[Constants.ProcessConnectSSIDWiFi])
                    {
                        if (GARNOTIXDataProvider.EnterPriseFileDetails == null || GARNOTIXDataProvider.EnterPriseFileDetails.Count <= 0)
                        {
                            _isFileTransfered = true;
                        }

                        if (GARNOTIXDataProvider.CurrentSelectedWiFiList != null)
                        {
                            if (GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[9]] == Constants.Personal)
                            {
                                if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x100E"))
                                {
                                    _isConnectSsid = ProcessConnectSSID(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                }
                                else
                                {
                                    _isConnectSsid = ProcessConnectSSID1(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                }
                            }
                            else if (GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[9]] == Constants.Enterprise)
                            {
                                if (GARNOTIXDataProvider.EnterPriseFileDetails != null)
                                {
                                    if (ProcessInitiateFileTransfer())
                                    {
                                        _isFileTransfered = true;
                                    }
                                }
                                if (_isFileTransfered)
                                {
                                    if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1018"))
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                    }
                                    else
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID1(GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]], GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[2]]);
                                    }
                                }
                            }
                        }
                        else
                        {

                            if (GARNOTIXDataProvider.OtherNetworkType == Constants.Personal)
                            {
                                if (GARNOTIXDataProvider.OtherPersonalSecurity == Constants.WEPSpace64)
                                {
                                    GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WEP64;
                                }
                                if (GARNOTIXDataProvider.OtherPersonalSecurity == Constants.WEPSpace128)
                                {
                                    GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WEP128;
                                }
                                if (GARNOTIXDataProvider.OtherPersonalSecurity.Contains(Constants.WPAWPA2))
                                {
                                    GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WPAAuto;
                                }

                                if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x100E"))
                                {
                                    _isConnectSsid = ProcessConnectSSID(GARNOTIXDataProvider.OtherPersonalSecurity, GARNOTIXDataProvider.OtherPersonalSSID);
                                }
                                else
                                {
                                    _isConnectSsid = ProcessConnectSSID1(GARNOTIXDataProvider.OtherPersonalSecurity, GARNOTIXDataProvider.OtherPersonalSSID);
                                }
                            }

                            else if (GARNOTIXDataProvider.OtherNetworkType == Constants.Enterprise)
                            {
                                if (GARNOTIXDataProvider.OtherEnterpriseSecurity.Contains(Constants.WPAWPA2))
                                {
                                    GARNOTIXDataProvider.OtherEnterpriseSecurity = Constants.WPAAuto;
                                }

                                if (GARNOTIXDataProvider.EnterPriseFileDetails != null)
                                {
                                    if (ProcessInitiateFileTransfer())
                                    {
                                        _isFileTransfered = true;
                                    }
                                }
                                if (_isFileTransfered)
                                {
                                    if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1018"))
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID(GARNOTIXDataProvider.OtherEnterpriseSecurity, GARNOTIXDataProvider.OtherEnterpriseSSID);
                                    }
                                    else
                                    {
                                        _isConnectSsid = ProcessConnectEnterpriseSSID1(GARNOTIXDataProvider.OtherEnterpriseSecurity, GARNOTIXDataProvider.OtherEnterpriseSSID);
                                    }
                                }

                            }
                        }
                    }
                    if (Current == Constants.WiFiDriverWFStates[Constants.ProcessGetPrinterPortNameWiFi])
                    {
                        // Cards with command 0x0036 report a port name. Older ones fall back to
                        // the host name, which becomes the port name unchanged; unlike the
                        // general-settings workflow, no prefix is added.
                        if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x0036"))
                        {
                            _isGotPrinterPortName = ProcessGetPrinterPortName();
                        }
                        else
                        {
                            _isGotPrinterPortName = ProcessGetHostName();
                            GARNOTIXDataProvider.PrinterPortName = GARNOTIXDataProvider.PCHostName;
                        }
                    }

                    // A failed port-name step leaves _isGotWiFiSettings at its earlier value,
                    // false on a first run, so the network verification and IP analysis later in
                    // this workflow are skipped as well.
                    if (Current == Constants.WiFiDriverWFStates[Constants.ProcessGetWiFiSettings])
                    {
                        if (_isGotPrinterPortName)
                        {
                            _isGotWiFiSettings = ProcessGetWiFiSettings();
                        }
                    }

                    // Every step in this range calls SetWiFiSettingsDataToBPS, which acts only on
                    // its own states inside it.
                    if ((Current >= Constants.WiFiDriverWFStates[Constants.SetWiFiSettingsDataToBPSStarts]) && (Current <= Constants.WiFiDriverWFStates[Constants.SetWiFiSettingsDataToBPSEnds]))
                    {
                        CurrentStatus = Constants.ConnectingToNetwork;
                        SetWiFiSettingsDataToBPS();
                    }


                    // The start value is excluded here. CheckNetworkConnection compares Current
                    // with its own CheckNetworkConnectionWFStates table, so those table values
                    // must fall inside this range for its steps to run.
                    if (_isGotWiFiSettings && (Current > Constants.WiFiDriverWFStates[Constants.CheckNetworkConnectionWiFiStarts]) && (Current <= Constants.WiFiDriverWFStates[Constants.CheckNetworkConnectionWiFiEnds]))
                    {
                        _isNetworkConnectionVerified = CheckNetworkConnection();
                    }

                    // Same pattern for AnalysingIp and its AnalsingIPWFStates table.
                    if (_isNetworkConnectionVerified && (Current > Constants.WiFiDriverWFStates[Constants.AnalysingIpWiFiStarts]) && (Current <= Constants.WiFiDriverWFStates[Constants.AnalysingIpWiFiEnds]))
                    {
                        AnalysingIp();
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Sends each certificate in EnterPriseFileDetails with command 0x0033. Each entry is a
            /// list of type, format name and file path. The payload holds the type and the format's
            /// enum number, both prefixed with Constants.Byte, and the file size prefixed with
            /// Constants.FileSize, while SendRequest carries the path through Currentfile. The loop
            /// stops at the first failed reply, and the result is that of the last file tried.
            /// </summary>
            private bool ProcessInitiateFileTransfer()
            {
                try
                {
                    CurrentStatus = "Initializing_transfer";

                    foreach (ArrayList cert in GARNOTIXDataProvider.EnterPriseFileDetails)
                    {
                        string fileType = cert[0].ToString();
                        string fileFormat = cert[1].ToString();
                        Currentfile = cert[2].ToString();
                        _data = new ArrayList();
                        _isGotResponseSuccessfully = false;
                        _isRequestSendSuccessfully = false;
                        GARNOTIXLog.WriteLogMsg("ProcessInitiateFileTransfer:Started");
                        _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0033");
                        _data.Add(Constants.Byte + fileType);
                        Constants.FileFormat fileFormatValue;
                        // The format name is matched case-insensitively. A name that matches no
                        // member leaves the enum's default, so 0 is sent.
                        Enum.TryParse(fileFormat, true, out fileFormatValue);
                        _data.Add(Constants.Byte + Convert.ToInt16(fileFormatValue).ToString());
                        var fileInfo = new FileInfo(Currentfile);
                        // FileInfo.Length throws for a missing file. The outer catch logs it, and
                        // the method returns the flag as the previous file left it.
                        long fileSize = fileInfo.Length;
                        _data.Add(Constants.FileSize + fileSize.ToString(CultureInfo.InvariantCulture));
                        SendRequest("0x0033");
                        if (_isRequestSendSuccessfully)
                        {
                            _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0033", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                            if (!_isGotResponseSuccessfully)
                            {
                                // A generic USB or response error stops the loop as an error; any
                                // other failure stops it with the passkey-failure status and no
                                // error flag.
                                if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                                {
                                    GARNOTIXDataProvider.IsErrorOccured = true;
                                    break;
                                }
                                    GARNOTIXDataProvider.IsErrorOccured = false;
                                    CurrentStatus = "Enterprise_Passkey_Failure";
                                    break;
                                
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessInitiateFileTransfer:End");
                // With an empty list nothing is sent, and the method returns whatever
                // _isGotResponseSuccessfully already held.
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Enterprise connect with command 0x1018. SSID, security and authentication type end
            /// with Constants.Comma, and the user name, password and private-key password end with
            /// Constants.ASCIIFor241. For a manual entry, the user name and key password are first
            /// copied into the provider's EnterpriseO fields and sent from there.
            /// </summary>
            private bool ProcessConnectEnterpriseSSID(string security, string ssid)
            {
                try
                {
                    _data = new ArrayList();
                    // Cleared so the last certificate path from the transfer is not sent with the
                    // connect command.
                    Currentfile = null;
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessConnectEnterpriseSSID:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1018");
                    _data.Add(ssid + Constants.Comma);
                    _data.Add(security + Constants.Comma);
                    if (GARNOTIXDataProvider.CurrentSelectedWiFiList != null)
                    {
                        _data.Add(GARNOTIXDataProvider.EnterpriseAuthenticationType + Constants.Comma);
                        _data.Add(GARNOTIXDataProvider.EnterpriseUserName + Constants.ASCIIFor241);
                        _data.Add(GARNOTIXDataProvider.EnterprisePassword + Constants.ASCIIFor241);
                        _data.Add(GARNOTIXDataProvider.EnterprisePrivateKeyPassword + Constants.ASCIIFor241);
                    }
                    else
                    {
                        GARNOTIXDataProvider.EnterpriseOUserName = GARNOTIXDataProvider.EnterpriseUserName;
                        GARNOTIXDataProvider.EnterpriseOPrivateKeyPassword = GARNOTIXDataProvider.EnterprisePrivateKeyPassword;

                        _data.Add(GARNOTIXDataProvider.EnterpriseAuthenticationType + Constants.Comma);
                        _data.Add(GARNOTIXDataProvider.EnterpriseOUserName + Constants.ASCIIFor241);
                        _data.Add(GARNOTIXDataProvider.EnterprisePassword + Constants.ASCIIFor241);
                        _data.Add(GARNOTIXDataProvider.EnterpriseOPrivateKeyPassword + Constants.ASCIIFor241);
                    }

                    SendRequest("0x1018");

                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1018", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        // Generic USB and response errors are errors. Other failures set the
                        // passkey-failure status and count as errors only when IsPCConfigInvoked
                        // is set.
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = GARNOTIXDataProvider.IsPCConfigInvoked;
                                CurrentStatus = "Enterprise_Passkey_Failure";
                            }
                            
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessConnectEnterpriseSSID:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same as ProcessConnectEnterpriseSSID for command 0x1019, with every field ending in
            /// Constants.ASCIIFor31.
            /// </summary>
            private bool ProcessConnectEnterpriseSSID1(string security, string ssid)
            {
                try
                {
                    _data = new ArrayList();
                    Currentfile = null;
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessConnectEnterpriseSSID1:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1019");
                    _data.Add(ssid + Constants.ASCIIFor31);
                    _data.Add(security + Constants.ASCIIFor31);
                    if (GARNOTIXDataProvider.CurrentSelectedWiFiList != null)
                    {
                        _data.Add(GARNOTIXDataProvider.EnterpriseAuthenticationType + Constants.ASCIIFor31);
                        _data.Add(GARNOTIXDataProvider.EnterpriseUserName + Constants.ASCIIFor31);
                        _data.Add(GARNOTIXDataProvider.EnterprisePassword + Constants.ASCIIFor31);
                        _data.Add(GARNOTIXDataProvider.EnterprisePrivateKeyPassword + Constants.ASCIIFor31);
                    }
                    else
                    {
                        GARNOTIXDataProvider.EnterpriseOUserName = GARNOTIXDataProvider.EnterpriseUserName;
                        GARNOTIXDataProvider.EnterpriseOPrivateKeyPassword = GARNOTIXDataProvider.EnterprisePrivateKeyPassword;

                        _data.Add(GARNOTIXDataProvider.EnterpriseAuthenticationType + Constants.ASCIIFor31);
                        _data.Add(GARNOTIXDataProvider.EnterpriseOUserName + Constants.ASCIIFor31);
                        _data.Add(GARNOTIXDataProvider.EnterprisePassword + Constants.ASCIIFor31);
                        _data.Add(GARNOTIXDataProvider.EnterpriseOPrivateKeyPassword + Constants.ASCIIFor31);
                    }
                    SendRequest("0x1019");
                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1019", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = GARNOTIXDataProvider.IsPCConfigInvoked;
                                CurrentStatus = "Enterprise_Passkey_Failure";
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessConnectEnterpriseSSID1:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Pushes settings to the card during the Wi-Fi driver workflow, one per state: init,
            /// Ethernet off, Wi-Fi Direct off and Wi-Fi on, host name, IP settings and DNS servers.
            /// Results go to the static Is* flags of the outer class.
            /// </summary>
            private void SetWiFiSettingsDataToBPS()
            {
                // The init reply fills the SKU model and firmware version read by the later steps.
                if (Current == Constants.WiFiDriverWFStates[Constants.SetWiFiSettingsDataToBPSStarts])
                {
                    ProcessGetBPSInit();
                }

                // Ethernet is turned off only on SKUs that have it; the result is kept in
                // IsSetEthernetStatus.
                if (Current == Constants.WiFiDriverWFStates[Constants.ProcessSetEthernetStatusWiFi])
                {
                    if (GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                    {
                        GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:Started");
                        IsSetEthernetStatus = ProcessSetEthernetStatus(false);
                        GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:ProcessSetEthernetStatus(false)=" + IsSetEthernetStatus);
                    }
                }

                if (Current == Constants.WiFiDriverWFStates[Constants.ProcessSetWiFiStatusWiFi])
                {
                    if (GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                    {
                        if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                        {
                            // Wi-Fi Direct is turned off before Wi-Fi is turned on, when 0x1101 is
                            // compatible.
                            IsSetWiFiDirectStatus = ProcessSetWiFidirectStatus(false);
                        }
                        IsSetWiFiStatus = ProcessSetWiFiStatus(true);
                        GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:ProcessSetWiFiStatus(true)=" + IsSetWiFiStatus);
                    }
                }

                if (Current == Constants.WiFiDriverWFStates[Constants.ProcessSetHostNameWiFi])
                {
                    // The card's own host name is read, then sent back with the new settings.
                    ProcessGetHostName();
                    IsSetHostName = ProcessSetHostName(GARNOTIXDataProvider.PCHostName);
                    GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:ProcessSetHostName as" + GARNOTIXDataProvider.PCHostName + "Status=" + IsSetHostName);
                }


                if (Current == Constants.WiFiDriverWFStates[Constants.ProcessSetWiFiSettings])
                {
                    IsNetworkSettignsDone = ProcessSetWiFiSettings(GARNOTIXDataProvider.IsPCDHCPEnabled, GARNOTIXDataProvider.PCIpAddress, GARNOTIXDataProvider.PCSubnetMask, GARNOTIXDataProvider.PCGateway);
                    GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:ProcessSetWiFiSettings Status=" + IsNetworkSettignsDone);
                }

                if (Current == Constants.WiFiDriverWFStates[Constants.ProcessSetDNSServersWiFi])
                {
                    // DNS servers are written only when at least one is set; a single server sends
                    // a one-item list.
                    if (GARNOTIXDataProvider.PCPrimaryDNSServer != null || GARNOTIXDataProvider.PCSecondaryDNSServer != null)
                    {
                        IsSetEthernetDNSServersDone = ProcessSetDNSServers(GARNOTIXDataProvider.PCPrimaryDNSServer, GARNOTIXDataProvider.PCSecondaryDNSServer);
                        GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:ProcessSetDNSServers Status=" + IsSetEthernetDNSServersDone);
                    }
                }
                if (Current == Constants.WiFiDriverWFStates[Constants.SetWiFiSettingsDataToBPSEnds])
                {
                    GARNOTIXLog.WriteLogMsg("SetWiFiSettingsDataToBPS:Ends");
                }
            }

            /// <summary>
            /// Writes the Wi-Fi IP settings with 0x1009: the DHCP flag as "True" or "False", then
            /// three addresses prefixed with Constants.IP. A null address is sent as
            /// Constants.ZeroIPAddress. Failure sets IsErrorOccured.
            /// </summary>
            private bool ProcessSetWiFiSettings(bool isDHCPEnabled, IPAddress wifiIPAddress, IPAddress wifiSubnetMask, IPAddress wifitGateway)
            {
                try
                {
                    _data = new ArrayList();
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessSetWiFiSettings:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1009");
                    _data.Add(isDHCPEnabled.ToString(CultureInfo.InvariantCulture));
                    // With DHCP on, the addresses passed in are dropped and the three zero
                    // addresses are sent.
                    if (isDHCPEnabled)
                    {
                        wifitGateway = null;
                        wifiSubnetMask = null;
                        wifiIPAddress = null;
                    }
                    if (wifiIPAddress == null)
                    {
                        wifiIPAddress = IPAddress.Parse(Constants.ZeroIPAddress);
                    }

                    if (wifiSubnetMask == null)
                    {
                        wifiSubnetMask = IPAddress.Parse(Constants.ZeroIPAddress);
                    }
                    if (wifitGateway == null)
                    {
                        wifitGateway = IPAddress.Parse(Constants.ZeroIPAddress);
                    }
                    _data.Add(Constants.IP + wifiIPAddress);
                    _data.Add(Constants.IP + wifiSubnetMask);
                    _data.Add(Constants.IP + wifitGateway);
                    SendRequest("0x1009");
                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1009", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetWiFiSettings:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Personal connect with 0x100E. SSID, security and passkey end with Constants.Comma,
            /// and the WEP string is added when the security name contains Constants.WEP.
            /// </summary>
            private bool ProcessConnectSSID(string security, string ssid)
            {
                try
                {
                    _data = new ArrayList();
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessConnectSSID:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x100E");
                    _data.Add(ssid + Constants.Comma);
                    _data.Add(security + Constants.Comma);
                    if (security == Constants.NONE)
                    {
                        // Open networks clear the stored passkey in the provider, so an earlier
                        // passkey is not sent.
                        GARNOTIXDataProvider.CurrentPasskeyEntered = string.Empty;
                    }
                    _data.Add(GARNOTIXDataProvider.CurrentPasskeyEntered + Constants.Comma);
                    if (security.Contains(Constants.WEP))
                    {
                        _data.Add(GARNOTIXDataProvider.WEPString + Constants.Comma);
                    }

                    SendRequest("0x100E");

                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x100E", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            // On failure, generic USB or response errors are errors. A first
                            // parsed element equal to Constants.BPSConfigureFailure or 114 sets
                            // the unable-to-connect status and counts as an error only under PC
                            // Config. Any other code clears the flag.
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                            else if (_parsedResponse[Constants.Zero].Equals(Constants.BPSConfigureFailure) || _parsedResponse[Constants.Zero].Equals(114))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = GARNOTIXDataProvider.IsPCConfigInvoked;
                                CurrentStatus = "Unable_To_Establish_Connection";
                            }
                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessConnectSSID:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Same as ProcessConnectSSID for command 0x101A, with Constants.ASCIIFor31 after each
            /// field.
            /// </summary>
            private bool ProcessConnectSSID1(string security, string ssid)
            {
                try
                {
                    _data = new ArrayList();
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessConnectSSID:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x101A");
                    _data.Add(ssid + Constants.ASCIIFor31);
                    _data.Add(security + Constants.ASCIIFor31);
                    if (security == Constants.NONE)
                    {
                        GARNOTIXDataProvider.CurrentPasskeyEntered = string.Empty;
                    }
                    _data.Add(GARNOTIXDataProvider.CurrentPasskeyEntered + Constants.ASCIIFor31);
                    if (security.Contains(Constants.WEP))
                    {
                        _data.Add(GARNOTIXDataProvider.WEPString + Constants.ASCIIFor31);
                    }
                    SendRequest("0x101A");
                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x101A", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                            else if (_parsedResponse[Constants.Zero].Equals(Constants.BPSConfigureFailure) || _parsedResponse[Constants.Zero].Equals(114))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = GARNOTIXDataProvider.IsPCConfigInvoked;
                                CurrentStatus = "Unable_To_Establish_Connection";
                            }
                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessConnectSSID:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Reads the connection details with 0x1015. Unlike the connect helpers, a configure
            /// failure here only sets the unable-to-connect status and does not flag an error.
            /// </summary>
            private bool ProcessGetWiFiSettingsConnectedDetails()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetWiFiSettingsConnectedDetails:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1015");
                    _data = null;
                    SendRequest("0x1015");
                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1015", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                            else if (_parsedResponse[Constants.Zero].Equals(Constants.BPSConfigureFailure) || _parsedResponse[Constants.Zero].Equals(114))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                                CurrentStatus = "Unable_To_Establish_Connection";
                            }
                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetWiFiSettingsConnectedDetails:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Reads the Wi-Fi IP settings. The read carries no payload, so _data is cleared first.
            /// </summary>
            private bool ProcessGetWiFiSettings()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetWiFiSettings:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1008");
                    _data = null;

                    return GetWiFiSettingsResponse();

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetWiFiSettings:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Re-reads the settings while the card reports no address (null or zero) and
            /// GARNOTIXConfiguration still has retry time left. Each retry shortens the wait to the
            /// remaining time. Error 41, or a zero address once retries are used up, returns false
            /// with the "unable to acquire network address" status and no error flag.
            /// </summary>
            private bool GetWiFiSettingsResponse()
            {
                _isGotResponseSuccessfully = false;
                SendRequest("0x1008");

                if (_isRequestSendSuccessfully)
                {
                    _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1008", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                }

                if (!_isGotResponseSuccessfully && (GARNOTIXDataProvider.Errorcode == Constants.DHCPNotSupported))
                {
                    GARNOTIXDataProvider.Errorcode = Constants.Zero;
                    GARNOTIXDataProvider.IsErrorOccured = false;
                    CurrentStatus = Constants.UnableToAcquireNetworkAddress;
                    return false;
                }

                if ((GARNOTIXDataProvider.BPSIpAddress == null) || (Equals(GARNOTIXDataProvider.BPSIpAddress, IPAddress.Parse(Constants.ZeroIPAddress))))
                {
                    if (_garnotixDataProvider.GARNOTIXConfiguration.IsRetryCompleted)
                    {
                        GARNOTIXDataProvider.Errorcode = Constants.Zero;
                        GARNOTIXDataProvider.IsErrorOccured = false;
                        CurrentStatus = Constants.UnableToAcquireNetworkAddress;
                        return false;
                    }
                }

                // The grouping matters: a null address retries whenever retries are not complete,
                // whatever RemainingTime says, while a zero address also needs RemainingTime above
                // zero.
                if ((GARNOTIXDataProvider.BPSIpAddress == null) || ((Equals(GARNOTIXDataProvider.BPSIpAddress, IPAddress.Parse(Constants.ZeroIPAddress))) && (!_garnotixDataProvider.GARNOTIXConfiguration.IsRetryCompleted) && (_garnotixDataProvider.GARNOTIXConfiguration.RemainingTime > Constants.Zero)))
                {
                    GARNOTIXDataProvider.Errorcode = Constants.Zero;
                    GARNOTIXDataProvider.IsErrorOccured = false;
                    _garnotixDataProvider.GARNOTIXConfiguration.BPSWaitTime = _garnotixDataProvider.GARNOTIXConfiguration.RemainingTime;
                    // The recursion ends once IsRetryCompleted is set or RemainingTime reaches 0,
                    // both of which GARNOTIXConfiguration tracks. The recursive result is not assigned,
                    // but it updates the shared response flag that is returned below.
                    GetWiFiSettingsResponse();
                }

                GARNOTIXLog.WriteLogMsg("ProcessGetWiFiSettings:Status" + _isGotResponseSuccessfully);
                return _isGotResponseSuccessfully;
            }

            #endregion

            #region For BonjourInstallation WorkFlow
            /// <summary>
            /// Checks the installed discovery software in one step, and in the next installs it
            /// when the installed version is missing or older than CurrentBonjourVersion. The
            /// return value is not used by ProcessCommands.
            /// </summary>
            private bool BonjourInstallationFlow()
            {
                
                try
                {
                    if (Current == Constants.BonjourInstallationFlowStates[Constants.GetInstalledBonjourDetails])
                    {
                        GARNOTIXLog.WriteLogMsg("BonjourInstallationFlow():Bonjour Check started");
                        _networkChecker.NetworkCheckHelper.GetInstalledBonjourDetails();
                    }
                    if (Current == Constants.BonjourInstallationFlowStates[Constants.InstallBonjour])
                    {
                        if (RenreTixInitialization.GlobalSettingsProvider != null)
                        {
                            // A null installed version counts as not installed.
                            if (RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion == null || RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion < RenreTixInitialization.GlobalSettingsProvider.CurrentBonjourVersion)
                            {
                                CurrentStatus = "Install_PrinterName_Discovery_Software";
                                // The install result is only logged; a failed install does not
                                // flag an error.
                                GARNOTIXLog.WriteLogMsg(_networkChecker.NetworkCheckHelper.InstallBonjour() ? "Bonjour is installed" : "Bonjour Installation failed");
                            }
                            else
                            {
                                GARNOTIXLog.WriteLogMsg("Bonjour  version " + RenreTixInitialization.GlobalSettingsProvider.CurrentBonjourVersion + " is already installed");
                            }
                        }
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                return GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired;
            }
            #endregion
            #region For Add Printer WorkFlow

            /// <summary>
            /// Installs the driver and adds the printer at the start state; every other step only
            /// repeats the status. A throw from either call is reported through IsErrorOccured.
            /// </summary>
            private void AddPrinterWorkFlow()
            {
                try
                {
                    if (Current == Constants.AddPrinterWorkFlowStates[Constants.AddPrinterWFStarts])
                    {
                        GARNOTIXLog.WriteLogMsg("EthernetAddPrinterWorkFlow(): Add Printer started");
                        CurrentStatus = "Install_Network_Printer_Driver";
                        // The printer is added with the chosen model's driver, so it is installed first.
                        _garnotixDriverInstaller.InstallDriver();
                        _garnotixDriverInstaller.AddPrinter(RenreTixInitialization.GlobalSettingsProvider.InstallDriverName);
                        GARNOTIXLog.WriteLogMsg("EthernetAddPrinterWorkFlow(): Added Printer=" + GARNOTIXDataProvider.PrinterPortName);
                    }
                    else
                    {
                        CurrentStatus = "Install_Network_Printer_Driver";
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            #endregion

            #region For Usb WorkFlow

            /// <summary>
            /// Runs the USB checks on every step up to the combined-check state; later steps do
            /// nothing.
            /// </summary>
            private void USBDriverWorkFlow()
            {
                try
                {
                    if (Current <= Constants.USBDriverWFStates[Constants.CheckUSBDriverInstalledAndPrinterOnlineUSB])
                    {
                        CheckUSBDriverInstalledAndPrinterOnline();
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }
            #endregion
            #region Helper Methods


            /// <summary>
            /// Sends init (0x0000) with no payload through the static waiting-time helper, reads
            /// the reply through GetResponseBPSReady, then sets the special boot and not-detected
            /// messages. It has no catch, so callers catch what it throws.
            /// </summary>
            private void ProcessGetBPSInit()
            {
                GetWaitingTime("0x0000");
                _data = null;
                SendRequest("0x0000");
                // The readiness check stores its result in _isGotResponseSuccessfully, but that
                // result is not returned from here.
                GetResponseBPSReady("0x0000");
                GetSpecialErrorViewMessages();
            }

            /// <summary>
            /// Init with a strict result check: anything other than a parsed 0, including an
            /// exception, sets _isGotResponseSuccessfully false and IsErrorOccured.
            /// </summary>
            private void ProcessGetBPSInitAndCheckResult()
            {
                short intparsedResponse;
                try
                {

                    GARNOTIXLog.WriteLogMsg("ProcessGetBPSInitAndCheckResult:Started");
                    GetWaitingTime("0x0000");
                    _data = null;
                    SendRequest("0x0000");
                    GetResponseBPSReady("0x0000");
                    // Element 0 is parsed from its string form, so a boxed short or a boxed int
                    // holding 0 both give 0.
                    intparsedResponse = short.Parse(_parsedResponse[0].ToString(), CultureInfo.InvariantCulture);
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                    intparsedResponse = -1;
                }

                if (intparsedResponse != 0)
                {
                    _isGotResponseSuccessfully = false;
                    GARNOTIXDataProvider.IsErrorOccured = true;
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetBPSInitAndCheckResult:End");
            }

            /// <summary>
            /// Sets the card's clock from the PC's local time with 0x0035, as six zero-padded
            /// fields: year first, hours on the 24-hour clock, separated by commas. IsErrorOccured
            /// is cleared after the reply, then set again only for generic USB or response errors.
            /// </summary>
            private bool ProcessSetDateAndTime()
            {
                try
                {

                    _data = new ArrayList();
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessSetDateAndTime:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0035");
                    // The commas are literal separators in the custom format string.
                    _data.Add(DateTime.Now.ToString("yyyy,MM,dd,HH,mm,ss"));
                    SendRequest("0x0035");
                    if (_isRequestSendSuccessfully)
                    {
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0035", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        GARNOTIXDataProvider.IsErrorOccured = false;
                        if (!_isGotResponseSuccessfully)
                        {
                            if ((GARNOTIXDataProvider.Errorcode == Constants.GenericUSBErrorCode) || (GARNOTIXDataProvider.Errorcode == Constants.GenericResponseErrorCode))
                            {
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            }
                            else
                            {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetDateAndTime:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Sets the "searching" status shown while the command waits, and lets GARNOTIXConfiguration
            /// compute the timeout for this command.
            /// </summary>
            private static void GetWaitingTime(string command)
            {
                CurrentInformationMessage = Constants.SystemCheckMessage;
                // The helper is static, so it uses the provider stored by the most recent
                // constructor.
                _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime(command);
                CurrentStatus = Constants.SearchingForSyranexNetworkCard;
                GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
                GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
            }

            /// <summary>
            /// Every command goes through here with the current _data and Currentfile, so both must
            /// hold this command's values before the call.
            /// </summary>
            private void SendRequest(string command)
            {
                _isRequestSendSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.SendRequest(command, _data, Currentfile, null);
                GARNOTIXLog.WriteLogMsg("SendRequest: " + _isRequestSendSuccessfully);
                GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
                GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
            }

            /// <summary>
            /// V3 image transfer: no payload and no path are sent, and the image bytes travel in
            /// the last argument.
            /// </summary>
            private void SendFWXferRequestV3(byte[] firmwareFileData)
            {
                _isRequestSendSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.SendRequest("0x0013", null, null, firmwareFileData);
                GARNOTIXLog.WriteLogMsg("SendFWXferRequestV3: " + _isRequestSendSuccessfully);
                GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
                GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
            }

            /// <summary>
            /// Reads the init reply and sets the checking status. Unless Errorcode is
            /// GenericUSBErrorCode, an empty reply or a not-detected result becomes the no-card
            /// status with the error cleared. A first parsed element equal to Constants.Zero forces
            /// success even if GetCompleteResponse reported failure.
            /// </summary>
            private bool GetResponseBPSReady(string command)
            {
                CurrentInformationMessage = Constants.SystemCheckMessage;
                CurrentStatus = Constants.CheckingSyranexNetworkCardType;
                if (_isRequestSendSuccessfully)
                {
                    // The reply is read with a null payload, regardless of _data.
                    _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse(command, null, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);

                    if (GARNOTIXDataProvider.Errorcode != Constants.GenericUSBErrorCode)
                    {
                        if ((_firstResponse == null) || (_firstResponse.Length == Constants.Zero) || _parsedResponse[Constants.Zero].Equals(Constants.GARNOTIXNotDetected))
                        {
                            GARNOTIXDataProvider.Errorcode = Constants.Zero;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            CurrentInformationMessage = Constants.SystemCheckMessage;
                            CurrentStatus = Constants.NoGARNOTIXDetected;
                        }
                    }

                    if (_firstResponse != null)
                    {
                        if (_firstResponse.Length != Constants.Zero)
                        {
                            GARNOTIXLog.WriteLogMsg("FirstResponse: " + _firstResponse.Length);
                        }
                    }

                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
                    if (_parsedResponse.Count > Constants.Zero)
                    {
                        // Equals on a boxed value: only an element of the same type and value as
                        // Constants.Zero matches.
                        if (_parsedResponse[Constants.Zero].Equals(Constants.Zero))
                        {
                            _isGotResponseSuccessfully = true;
                        }
                    }
                    GARNOTIXLog.WriteLogMsg("ParsedResponse: " + _parsedResponse.Count);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
                }
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// A card that booted in serial-debug mode, not normally, gets the normal-mode message.
            /// Boot mode "1" under PC Config gets the safe-mode message instead.
            /// </summary>
            private void GetSpecialErrorViewMessages()
            {
                // A not-detected error code sets the no-card status and its explanation; the
                // boot-mode checks below can still overwrite both.
                if (GARNOTIXDataProvider.Errorcode == Constants.GARNOTIXNotDetected)
                {
                    CurrentStatus = Constants.NoGARNOTIXDetected;
                    CurrentInformationMessage = Constants.NoGARNOTIXDetectedInformation;
                    GARNOTIXLog.WriteLogMsg("Errorcode: " + GARNOTIXDataProvider.Errorcode);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
                }

                bool isSafeModeBoot = GARNOTIXDataProvider.IsPCConfigInvoked && (GARNOTIXDataProvider.BootMode == ((short)1).ToString(CultureInfo.InvariantCulture));
                if (isSafeModeBoot)
                {
                    CurrentStatus = Constants.UnableToBootInSafeMode;
                    CurrentInformationMessage = Constants.UnableToBootInSafeModeInformation;
                }

                else if (GARNOTIXDataProvider.BootMode == Constants.SerialDebug)
                {
                    CurrentStatus = Constants.UnableToBootInNormalMode;
                    CurrentInformationMessage = Constants.UnableToBootInNormalModeInformation;
                    GARNOTIXLog.WriteLogMsg("BootMode: " + GARNOTIXDataProvider.BootMode);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentStatus);
                    GARNOTIXLog.WriteLogMsg("CurrentInformationMessage: " + CurrentInformationMessage);
                }
            }

            /// <summary>
            /// USB checks by state: printer online at its start state, driver installed on each
            /// step of its range while the printer is online, and errors flagged at the two end
            /// states. An error set before the call puts Current back to 0 with the unknown-error
            /// status, so while IsErrorOccured stays set the workflow does not end by itself.
            /// </summary>
            private void CheckUSBDriverInstalledAndPrinterOnline()
            {
                try
                {
                    if (GARNOTIXDataProvider.IsErrorOccured)
                    {
                        CurrentInformationMessage = Constants.SystemCheckMessage;
                        Current = 0;
                        CurrentStatus = Constants.UnKnownError;
                    }

                    GARNOTIXLog.WriteLogMsg("CheckUSBDriverInstalledAndPrinterOnline() Current: " + Current);

                    // This log runs before the fresh online check below in the same step, so it
                    // records the values left from before.
                    if (Current == Constants.USBDriverWFStates[Constants.CheckPrinterOnlineStarts])
                    {
                        GARNOTIXLog.WriteLogMsg("CheckUSBDriverInstalled:" + GARNOTIXDataProvider.IsDriverInstalled);
                        GARNOTIXLog.WriteLogMsg("CheckPrinterOnline:" + GARNOTIXDataProvider.IsPrinterOnline);
                    }

                    if (Current == Constants.USBDriverWFStates[Constants.CheckPrinterOnlineEnds])
                    {
                        // At the end state of the online check, an offline printer becomes an
                        // error, which the next call turns into a restart from 0.
                        if (!GARNOTIXDataProvider.IsPrinterOnline)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        GARNOTIXLog.WriteLogMsg("CheckPrinterOnline:" + GARNOTIXDataProvider.IsPrinterOnline);
                    }

                    if (Current == Constants.USBDriverWFStates[Constants.CheckUSBDriverInstalledEnds])
                    {
                        if (!GARNOTIXDataProvider.IsDriverInstalled)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        GARNOTIXLog.WriteLogMsg("CheckUSBDriverInstalled:" + GARNOTIXDataProvider.IsDriverInstalled);
                    }

                    if (Current == Constants.USBDriverWFStates[Constants.CheckPrinterOnlineStarts])
                    {
                        // Cleared before the check, so the value comes from this call and not an
                        // earlier one.
                        GARNOTIXDataProvider.IsPrinterOnline = false;
                        CurrentInformationMessage = Constants.SystemCheckMessage;
                        _garnotixDataProvider.GARNOTIXDriverInstaller.CheckPrinterOnline(RenreTixInitialization.GlobalSettingsProvider.InstallDriverName);
                        if (!GARNOTIXDataProvider.IsPrinterOnline)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        CurrentStatus = Constants.ConnectingtoPrinter;
                    }

                    // The end state is excluded here; that state only evaluates the result and
                    // flags an error when the driver is not installed.
                    if ((Current >= Constants.USBDriverWFStates[Constants.CheckUSBDriverInstalledStarts]) && (Current < Constants.USBDriverWFStates[Constants.CheckUSBDriverInstalledEnds]) && GARNOTIXDataProvider.IsPrinterOnline)
                    {
                        CurrentInformationMessage = Constants.SystemCheckMessage;
                        _garnotixDataProvider.GARNOTIXDriverInstaller.CheckUSBDriverInstalled(RenreTixInitialization.GlobalSettingsProvider.InstallDriverName);
                        CurrentStatus = Constants.VerifyingUSBConnection;
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            #endregion

            #region For Ethernet WorkFlow

            /// <summary>
            /// Ethernet counterpart of the Wi-Fi driver workflow: port name, cable check and
            /// settings read, settings push, network verification and IP analysis, one state per
            /// step. The returned value is not used by ProcessCommands.
            /// </summary>
            private bool EthernetDriverWorkFlow()
            {
                bool isConnectionSuccess = false;
                try
                {
                    GARNOTIXLog.WriteLogMsg("EthernetDriverWorkFlow(): Current=" + Current);
                    // Same port-name fallback as the Wi-Fi workflow: when 0x0036 is not
                    // compatible, the host name becomes the port name unchanged.
                    if (Current == Constants.EthernetDriverWFStates[Constants.ProcessGetPrinterPortNameEthernet])
                    {
                        if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x0036"))
                        {
                            _isGotPrinterPortName = ProcessGetPrinterPortName();
                        }
                        else
                        {
                            _isGotPrinterPortName = ProcessGetHostName();
                            GARNOTIXDataProvider.PrinterPortName = GARNOTIXDataProvider.PCHostName;
                        }
                    }

                    // Both the cable check and the settings read wait on a port name; a card
                    // without one gets no settings read.
                    if (Current == Constants.EthernetDriverWFStates[Constants.ProcessGetEthernetSettings])
                    {
                        if (_isGotPrinterPortName)
                        {
                            _isGotResponseSuccessfully = false;
                            _isRequestSendSuccessfully = false;
                            _isGotEthernetCableStatus = true;
                            // Cards without 0x180C keep the starting true and read the settings
                            // without a cable check.
                            if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x180C"))
                            {
                                _isGotEthernetCableStatus = ProcessGetEthernetCableStatus();
                            }
                            if (_isGotEthernetCableStatus)
                            {
                                _isGotEthernetSettings = ProcessGetEthernetSettings();
                            }
                        }
                    }

                    // Every step up to the end of the push range calls
                    // SetEthernetSettingsDataToBPS, including the earlier port-name and settings
                    // steps; it acts only on its own states.
                    if (Current <= Constants.EthernetDriverWFStates[Constants.SetEthernetSettingsDataToBPSEnds])
                    {
                        CurrentStatus = Constants.ConnectingToNetwork;
                        SetEthernetSettingsDataToBPS();
                    }

                    // The range includes its start value here, while the Wi-Fi workflow's range
                    // excludes it.
                    if ((Current >= Constants.EthernetDriverWFStates[Constants.CheckNetworkConnectionEthernetStarts]) && (Current <= Constants.EthernetDriverWFStates[Constants.CheckNetworkConnectionEthernetEnds]))
                    {
                        _isNetworkConnectionVerified = CheckNetworkConnection();
                    }

                    // isConnectionSuccess is true only in the steps that run the IP analysis, and
                    // that is all this method reports.
                    if (_isNetworkConnectionVerified && (Current > Constants.EthernetDriverWFStates[Constants.AnalysingIpEthernetStarts]) && (Current <= Constants.EthernetDriverWFStates[Constants.AnalysingIpEthernetEnds]))
                    {
                        isConnectionSuccess = true;
                        AnalysingIp();
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                return isConnectionSuccess;
            }

            /// <summary>
            /// Reads the cable status with 0x180C. It fails when there is no first reply or when
            /// IsGARNOTIXCableConnected is false after the reply. Under PC Config an unplugged
            /// cable is an error with the unable-to-connect status; otherwise it only sets the
            /// Ethernet error status.
            /// </summary>
            private bool ProcessGetEthernetCableStatus()
            {
                try
                {
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetEthernetCableStatus:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x180C");
                    _data = null;
                    if (!_isRequestSendSuccessfully)
                    {
                        SendRequest("0x180C");
                    }
                    if (_isRequestSendSuccessfully)
                    {
                        // Errorcode is cleared before waiting, so a code seen after the reply
                        // belongs to this command.
                        GARNOTIXDataProvider.Errorcode = Constants.Zero;
                        GARNOTIXLog.WriteLogMsg("ProcessGetEthernetCableStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x180C", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        // A provider response list with more than one element counts as success
                        // even if GetCompleteResponse said otherwise; the checks below can still
                        // turn it into failure.
                        if (GARNOTIXDataProvider.Parsedresponse.Count > 1)
                        {
                            _isGotResponseSuccessfully = true;
                        }

                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        if (!GARNOTIXDataProvider.IsGARNOTIXCableConnected)
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = GARNOTIXDataProvider.IsPCConfigInvoked;
                            CurrentStatus = GARNOTIXDataProvider.IsPCConfigInvoked ? "Unable_To_Establish_Connection" : "Ethernet_ErrorA_Header";
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetEthernetCableStatus:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Pushes settings during the Ethernet driver workflow, one per state: init, Wi-Fi off,
            /// Ethernet on, host name, then either DHCP or static IP settings plus DNS.
            /// </summary>
            private void SetEthernetSettingsDataToBPS()
            {
                try
                {
                    // The init reply fills the SKU model and firmware version read by the later
                    // steps; it shares its state with the first of them, so it comes first.
                    if (Current == Constants.EthernetDriverWFStates[Constants.SetEthernetSettingsDataToBPSStarts])
                    {
                        ProcessGetBPSInit();
                    }
                    if (Current == Constants.EthernetDriverWFStates[Constants.ProcessSetWiFiStatusEthernet])
                    {
                        if (GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                        {
                            IsSetWiFiStatus = ProcessSetWiFiStatus(false);
                        }
                        GARNOTIXLog.WriteLogMsg("SetEthernetSettingsDataToBPS: ProcessSetWiFiStatus(false) Status=" + IsSetWiFiStatus);
                    }
                    if (Current == Constants.EthernetDriverWFStates[Constants.ProcessSetEthernetStatusEthernet])
                    {
                        if (GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                        {
                            IsSetEthernetStatus = ProcessSetEthernetStatus(true);
                        }
                        GARNOTIXLog.WriteLogMsg("SetEthernetSettingsDataToBPS: ProcessSetEthernetStatus(true) Status=" + IsSetEthernetStatus);
                    }

                    if (Current == Constants.EthernetDriverWFStates[Constants.ProcessSetHostNameEthernet])
                    {
                        // The card's own host name is read, then sent back with the new settings.
                        ProcessGetHostName();
                        IsSetHostName = ProcessSetHostName(GARNOTIXDataProvider.PCHostName);
                        GARNOTIXLog.WriteLogMsg("SetEthernetSettingsDataToBPS:  ProcessSetHostName(GARNOTIXDataProvider.PCHostName) Status=" + IsSetHostName);
                    }

                    // With DHCP the card gets only the DHCP command. Static settings are sent with
                    // the DHCP flag false and followed by the DNS servers when any are set.
                    if (Current == Constants.EthernetDriverWFStates[Constants.ProcessSetEthernetSettingsAndDHCP])
                    {
                        if (GARNOTIXDataProvider.IsPCDHCPEnabled)
                        {
                            IsDHCPOk = ProcessSetEthernetDHCP();
                            GARNOTIXLog.WriteLogMsg("SetEthernetSettingsDataToBPS:  ProcessSetEthernetDHCP() Status=" + IsDHCPOk);

                        }
                        else
                        {
                            IsNetworkSettignsDone = ProcessSetEthernetSettings(false, GARNOTIXDataProvider.PCIpAddress, GARNOTIXDataProvider.PCSubnetMask, GARNOTIXDataProvider.PCGateway);
                            GARNOTIXLog.WriteLogMsg("SetEthernetSettingsDataToBPS:  ProcessSetEthernetSettings() Status=" + IsNetworkSettignsDone);
                            // In the Ethernet flow, DNS servers are written only with static
                            // settings; with DHCP they are not sent.
                            if (GARNOTIXDataProvider.PCPrimaryDNSServer != null || GARNOTIXDataProvider.PCSecondaryDNSServer != null)
                            {
                                IsSetEthernetDNSServersDone = ProcessSetDNSServers(GARNOTIXDataProvider.PCPrimaryDNSServer, GARNOTIXDataProvider.PCSecondaryDNSServer);
                                GARNOTIXLog.WriteLogMsg("SetEthernetSettingsDataToBPS:  ProcessSetDNSServers() Status=" + IsSetEthernetDNSServersDone);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Sends "True" or "False" with 0x1001. Failure is returned but not flagged.
            /// </summary>
            private bool ProcessSetWiFiStatus(bool wifiStatus)
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;

                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetWiFiStatus:Started");
                    GetWaitingTime("0x1001");
                    _data.Add(wifiStatus.ToString(CultureInfo.InvariantCulture));
                    SendRequest("0x1001");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetWiFiStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1001", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetWiFiStatus:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Sends "True" or "False" with 0x1801. Failure sets IsErrorOccured and
            /// ConnectionErrorCode.
            /// </summary>
            private bool ProcessSetEthernetStatus(bool ethernetStatus)
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetEthernetStatus:Started");
                    GetWaitingTime("0x1801");
                    _data.Add(ethernetStatus.ToString(CultureInfo.InvariantCulture));
                    // A new empty list replaces the old reply, so when the send fails
                    // _parsedResponse does not show an earlier command's result.
                    _parsedResponse = new ArrayList();
                    SendRequest("0x1801");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetEthernetStatus:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1801", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetEthernetStatus:End");
                return _isGotResponseSuccessfully;
            }



            /// <summary>
            /// Writes one or two DNS servers with 0x1809, each prefixed with Constants.IP. A null
            /// server is left out, so the list may be empty.
            /// </summary>
            private bool ProcessSetDNSServers(IPAddress primaryDNSServer, IPAddress secondaryDNSServer)
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessSetEthernetDNSServers:Started");
                    GetWaitingTime("0x1809");
                    _data = new ArrayList();
                    if (primaryDNSServer != null)
                    {
                        _data.Add(Constants.IP + primaryDNSServer);
                    }
                    if (secondaryDNSServer != null)
                    {
                        _data.Add(Constants.IP + secondaryDNSServer);
                    }

                    SendRequest("0x1809");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetEthernetDNSServers:GetCompleteResponse started");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1809", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                        }

                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetEthernetDNSServers:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Writes the Ethernet IP settings with 0x1803 like the Wi-Fi version, except that the
            /// addresses are sent even when isDHCPEnabled is true; only nulls become
            /// Constants.ZeroIPAddress.
            /// </summary>
            private bool ProcessSetEthernetSettings(bool isDHCPEnabled, IPAddress ethernetIPAddress, IPAddress ethernetSubnetMask, IPAddress ethernetGateway)
            {
                try
                {
                    _data = new ArrayList();
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessSetEthernetSettings:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1803");
                    _data.Add(isDHCPEnabled.ToString(CultureInfo.InvariantCulture));

                    if (ethernetIPAddress == null)
                    {
                        ethernetIPAddress = IPAddress.Parse(Constants.ZeroIPAddress);
                    }

                    if (ethernetSubnetMask == null)
                    {
                        ethernetSubnetMask = IPAddress.Parse(Constants.ZeroIPAddress);
                    }

                    if (ethernetGateway == null)
                    {
                        ethernetGateway = IPAddress.Parse(Constants.ZeroIPAddress);
                    }

                    _data.Add(Constants.IP + ethernetIPAddress);
                    _data.Add(Constants.IP + ethernetSubnetMask);
                    _data.Add(Constants.IP + ethernetGateway);
                    SendRequest("0x1803");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetEthernetSettings:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1803", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (!_isGotResponseSuccessfully)
                        {
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = Constants.ConnectionErrorCode;
                        }
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetEthernetSettings:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Sends the PC's DHCP choice with 0x1805. The Ethernet flow calls it only when that
            /// choice is true, so "True" is sent there.
            /// </summary>
            private bool ProcessSetEthernetDHCP()
            {
                try
                {
                    _data = new ArrayList();
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessSetEthernetDHCP:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1805");
                    _data.Add(GARNOTIXDataProvider.IsPCDHCPEnabled.ToString(CultureInfo.InvariantCulture));
                    SendRequest("0x1805");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetEthernetDHCP:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1805", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetEthernetDHCP:End");
                return _isGotResponseSuccessfully;
            }



            /// <summary>
            /// Writes the host name as the single payload item with 0x0007; an empty reply fails.
            /// </summary>
            private bool ProcessSetHostName(string strHostName)
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessSetHostName:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0007");
                    _data.Add(strHostName);
                    SendRequest("0x0007");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessSetHostName:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0007", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessSetHostName:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Read template for 0x1802; the retry logic lives in GetEthernetSettingsResponse.
            /// </summary>
            private bool ProcessGetEthernetSettings()
            {


                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetEthernetSettings:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1802");
                    _data = null;

                    return GetEthernetSettingsResponse();
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetEthernetSettings:End");
                return _isGotResponseSuccessfully;
            }


            /// <summary>
            /// Reads the Ethernet settings and retries while the card reports no address and time
            /// remains, like the Wi-Fi version. Once retries are used up, a positive cable check
            /// turns the result into the unable-to-acquire status without an error, and the read is
            /// reported as failed.
            /// </summary>
            private bool GetEthernetSettingsResponse()
            {
                _isGotResponseSuccessfully = false;
                SendRequest("0x1802");
                if (_isRequestSendSuccessfully)
                {
                    _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1802", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                }

                // Unlike the Wi-Fi version, this does not return: the status is set and the
                // address checks below still run.
                if (!_isGotResponseSuccessfully && (GARNOTIXDataProvider.Errorcode == Constants.DHCPNotSupported))
                {
                    CurrentStatus = "Ethernet_ErrorA_Header";
                    _isGotResponseSuccessfully = false;
                }

                if ((GARNOTIXDataProvider.BPSIpAddress == null) || (Equals(GARNOTIXDataProvider.BPSIpAddress, IPAddress.Parse(Constants.ZeroIPAddress))))
                {
                    if (_garnotixDataProvider.GARNOTIXConfiguration.IsRetryCompleted)
                    {
                        // The cable check overwrites the shared response flag, so the false set
                        // after it is what the method returns.
                        if ((CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x180C")) && (ProcessGetEthernetCableStatus()))
                        {
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            CurrentStatus = Constants.UnableToAcquireNetworkAddress;
                        }

                        _isGotResponseSuccessfully = false;
                    }
                    else if ((!_garnotixDataProvider.GARNOTIXConfiguration.IsRetryCompleted) && (_garnotixDataProvider.GARNOTIXConfiguration.RemainingTime > Constants.Zero))
                    {
                        GARNOTIXDataProvider.Errorcode = Constants.Zero;
                        GARNOTIXDataProvider.IsErrorOccured = false;
                        _garnotixDataProvider.GARNOTIXConfiguration.BPSWaitTime = _garnotixDataProvider.GARNOTIXConfiguration.RemainingTime;
                        // The nested call's return value is dropped; the flag returned below is
                        // whatever the innermost call left.
                        GetEthernetSettingsResponse();
                    }
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetEthernetSettings:Status" + _isGotResponseSuccessfully);
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Reads the port name with 0x0036; an empty reply fails.
            /// </summary>
            private bool ProcessGetPrinterPortName()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetPrinterPortName(): Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0036");
                    _data = null;
                    SendRequest("0x0036");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetPrinterPortName:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0036", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetPrinterPortName(): End");
                // Element 0 is judged only when this request was sent and answered. A result other
                // than 0 forces error code 2.
                if (_isRequestSendSuccessfully && (_parsedResponse.Count > 0) && !_parsedResponse[Constants.Zero].Equals(Constants.Zero))
                {
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    GARNOTIXDataProvider.Errorcode = Constants.GenericResponseErrorCode;
                }
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Reads the card's host name with 0x0006. The workflows use it to build the port name
            /// or to send it back to the card.
            /// </summary>
            private bool ProcessGetHostName()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetHostName(): Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x0006");
                    _data = null;
                    SendRequest("0x0006");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetHostName:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x0006", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetHostName(): End");
                // A first parsed element other than Constants.Zero sets GenericResponseErrorCode
                // even when the reply counted as successful.
                if (!_parsedResponse[Constants.Zero].Equals(Constants.Zero))
                {
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    GARNOTIXDataProvider.Errorcode = Constants.GenericResponseErrorCode;
                }
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Network check spread over its own states: the start state clears the cached result,
            /// the states between show the verifying status, and the end state runs the real check.
            /// The cached field is returned on every call, so after the start state callers see
            /// false until the end state has run.
            /// </summary>
            private bool CheckNetworkConnection()
            {
                try
                {
                    if (Current == Constants.CheckNetworkConnectionWFStates[Constants.CheckNetworkConnectionStarts])
                    {
                        GARNOTIXLog.WriteLogMsg("CheckNetworkConnection(): Started");
                        _isConnectionSuccess = false;
                    }
                    if ((Current >= Constants.CheckNetworkConnectionWFStates[Constants.VerifyingNetworkConnectionState]) && (Current < Constants.CheckNetworkConnectionWFStates[Constants.CheckNetworkConnectionEnds]))
                    {
                        CurrentStatus = Constants.VerifyingNetworkConnection;
                    }

                    if (Current == Constants.CheckNetworkConnectionWFStates[Constants.CheckNetworkConnectionEnds])
                    {
                        // The real check is done by NetworkCheckHelper, and only at the end state.
                        _isConnectionSuccess = _networkChecker.NetworkCheckHelper.CheckNetworkConnection();
                        GARNOTIXLog.WriteLogMsg("CheckNetworkConnection() : Connection Status =" + _isConnectionSuccess);
                        GARNOTIXLog.WriteLogMsg("CheckNetworkConnection(): End");
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                return _isConnectionSuccess;
            }

            /// <summary>
            /// Logs at the start and end states, and calls NetworkCheckHelper.AnalysingIP on every
            /// step from NetworkCheckHelperAnalysingIPStarts to the end. It returns
            /// IsNameBasedDriverInstallationRequired, which the callers here do not use.
            /// </summary>
            private bool AnalysingIp()
            {

                try
                {
                    if (Current == Constants.AnalsingIPWFStates[Constants.AnalysingIpStarts])
                    {
                        GARNOTIXLog.WriteLogMsg("AnalysingIp(): Started");
                    }

                    if (Current == Constants.AnalsingIPWFStates[Constants.AnalysingIpEnds])
                    {
                        GARNOTIXLog.WriteLogMsg("AnalysingIp() : IsNameBasedDriverInstallationRequired =" + GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired);
                        GARNOTIXLog.WriteLogMsg("AnalysingIp(): End");
                    }

                    // The analysis range starts at NetworkCheckHelperAnalysingIPStarts, which can
                    // differ from the start state that only logs.
                    if ((Current >= Constants.AnalsingIPWFStates[Constants.NetworkCheckHelperAnalysingIPStarts]) && (Current <= Constants.AnalsingIPWFStates[Constants.AnalysingIpEnds]))
                    {
                        CurrentStatus = Constants.AnalyzingIPAddress;
                        _networkChecker.NetworkCheckHelper.AnalysingIP();
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                return GARNOTIXDataProvider.IsNameBasedDriverInstallationRequired;
            }

            #endregion

            #region For WiFi ScanList WorkFlow

            /// <summary>
            /// Prepares Wi-Fi scanning, one action per state: init and Ethernet off, Wi-Fi Direct
            /// off and Wi-Fi on, a scan, then fetching the SSID list.
            /// </summary>
            private void WiFiScanListWorkFlow()
            {
                try
                {
                    if (Current == Constants.WiFiScanlistWFStates[Constants.ProcessSetEthernetStatusWiFiScan])
                    {
                        GARNOTIXLog.WriteLogMsg("WiFiScanListWorkFlow:Started.");
                        // The init reply fills the SKU model and firmware version read below.
                        ProcessGetBPSInit();
                        // Ethernet off shares the init step, so the SKU test uses the model just
                        // read.
                        if (GARNOTIXDataProvider.SKUModel.Contains("Ethernet"))
                        {
                            ProcessSetEthernetStatus(false);
                        }
                    }

                    if (Current == Constants.WiFiScanlistWFStates[Constants.ProcessSetWiFiStatusWiFiScan])
                    {
                        if (GARNOTIXDataProvider.SKUModel.Contains("WiFi"))
                        {
                            if (CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1101"))
                            {
                                IsSetWiFiDirectStatus = ProcessSetWiFidirectStatus(false);
                            }
                            ProcessSetWiFiStatus(true);
                        }
                    }

                    if (Current == Constants.WiFiScanlistWFStates[Constants.ProcessScanSSIDWiFiScan])
                    {
                        ProcessScanSSID();
                    }

                    if (Current == Constants.WiFiScanlistWFStates[Constants.ProcessGetSSIDWiFiScan])
                    {
                        ProcessGetSSIDs();
                    }

                    if (Current == Constants.WiFiScanlistWFStates[Constants.ProcessWiFiScanlistWFEnds])
                    {
                        GARNOTIXLog.WriteLogMsg("WiFiScanListWorkFlow:Ends.");
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            }

            /// <summary>
            /// Reads the Wi-Fi status with 0x1000; an empty reply sets the error flag.
            /// </summary>
            private bool ProcessGetWiFiStatus()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetWifIStatus:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x1000");
                    _data = null;
                    SendRequest("0x1000");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetWifIStatus:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x1000", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetWifIStatus:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Starts a scan with 0x100B, with Constants.ScanSSIDData as the single payload item.
            /// </summary>
            private bool ProcessScanSSID()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    _data = new ArrayList();
                    GARNOTIXLog.WriteLogMsg("ProcessScanSSID:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x100B");
                    _data.Add(Constants.ScanSSIDData);
                    SendRequest("0x100B");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessScanSSID:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x100B", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessScanSSID:End");
                return _isGotResponseSuccessfully;
            }

            /// <summary>
            /// Fetches the scan results with 0x100C. A provider response list with more than one
            /// element counts as success, but an empty first reply still fails.
            /// </summary>
            private bool ProcessGetSSIDs()
            {
                try
                {
                    _isGotResponseSuccessfully = false;
                    _isRequestSendSuccessfully = false;
                    GARNOTIXLog.WriteLogMsg("ProcessGetSSIDs:Started");
                    _garnotixDataProvider.GARNOTIXConfiguration.GetWaitingTime("0x100C");
                    _data = null;
                    SendRequest("0x100C");
                    if (_isRequestSendSuccessfully)
                    {
                        GARNOTIXLog.WriteLogMsg("ProcessGetSSIDs:GetCompleteResponse strted");
                        _isGotResponseSuccessfully = _garnotixDataProvider.GARNOTIXConfiguration.GetCompleteResponse("0x100C", _data, Constants.DefaultDelayTime, out _firstResponse, out _parsedResponse);
                        if (GARNOTIXDataProvider.Parsedresponse.Count > 1)
                        {
                            _isGotResponseSuccessfully = true;
                        }

                        if ((_firstResponse == null) || (_firstResponse.Length <= Constants.Zero))
                        {
                            _isGotResponseSuccessfully = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                    }

                }
                catch (Exception exception)
                {
                    GARNOTIXLog.WriteErrorLog(exception);
                }
                GARNOTIXLog.WriteLogMsg("ProcessGetSSIDs:End");

                return _isGotResponseSuccessfully;

            }


            #endregion


            #endregion
        }
    }
}

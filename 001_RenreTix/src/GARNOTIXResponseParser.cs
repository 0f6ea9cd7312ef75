/*
 * Turns the byte replies of a networked device into typed values: each value goes into the static
 * GARNOTIXDataProvider, most are also appended to the shared _parsedResponse list, and each is
 * written to GARNOTIXLog. ParseGenericResponse reads the reply header and starts a fresh list
 * holding only the status code. ParseRemainingBytesOfResponse then passes the body to one private
 * parser chosen by the command constant. The ready-reply parser sets FirmwareVersion, and the
 * Wi-Fi scan and connected-details parsers read that value to pick their field separators and
 * layouts. Most parsers log a failure and rethrow it; the connected-details parser logs it and
 * does not rethrow.
 */
using RenreTix.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace RenreTix
{
    /// <summary>
    /// Keeps one result list across a header parse and the body parse that follows it, so a single
    /// instance serves one reply at a time.
    /// </summary>
    public class GARNOTIXResponseParser
    {
        #region Variables
        /// <summary>
        /// Status code at index 0 followed by the values the body parser adds. It is null until
        /// ParseGenericResponse first runs, and every body parser that adds to it relies on that
        /// call having happened.
        /// </summary>
        public ArrayList _parsedResponse;
        #endregion

        #region Methods

        /// <summary>
        /// Needs at least 10 bytes. Bytes 2 to 5 hold the content length and bytes 8 and 9 hold the
        /// status. The out values are set before the try so they have a defined value on every path
        /// that returns normally.
        /// </summary>
        public void ParseGenericResponse(byte[] response, out int responseStatus, out int remainingLengthToRead)
        {
            responseStatus = -1;
            remainingLengthToRead = 0;
            try
            {
                _parsedResponse = new ArrayList();

                // Read in machine byte order. If the length field is 20, remainingLengthToRead is
                // 16: four bytes of the counted content have already arrived in this buffer.
                int intContentLenth =
                    BitConverter.ToInt32(response.Skip(2).Take(4).ToArray(),
                    Constants.ZERO);
                remainingLengthToRead = intContentLenth - 4;

                // Skip and Take never throw on a short buffer. A reply under 9 bytes makes the
                // indexing below throw, and a reply of exactly 9 makes ToInt16 throw, because it
                // gets a one-byte array.
                var responseStatusBytes = response.Skip(8).Take(2).ToArray();
                // When the first status byte is zero, the pair is reversed so the value is read
                // big-endian. For 00 05 the reversal gives 05 00, which reads as 5. For 05 00
                // there is no reversal and it also reads as 5. With two non-zero bytes such as 01
                // 02 there is no reversal, and a little-endian machine gives 513.
                if (responseStatusBytes[Constants.ZERO] == Constants.ZERO && BitConverter.IsLittleEndian)
                {
                    Array.Reverse(responseStatusBytes);
                }
                responseStatus = BitConverter
                    .ToInt16(responseStatusBytes, Constants.ZERO);
                // A new list was made above, so a list returned by an earlier call is not changed
                // by later parses. The status is always the first item.
                _parsedResponse.Add(responseStatus);
                GARNOTIXLog.WriteLogMsg("ParseGenericResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("Status Code=" + responseStatus);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGenericResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }
        /// <summary>
        /// Call this only after ParseGenericResponse for the same reply, because the parsers add to
        /// its list. A command that matches no case adds nothing, and the returned list holds just
        /// the status. Repeating the call without a new header parse adds to the same list again.
        /// </summary>
        public ArrayList ParseRemainingBytesOfResponse(string command, byte[] response)
        {
            try
            {
                // A string switch needs compile-time constants, so every Constants command name
                // used here is a const string. Two case labels with equal values would not
                // compile.
                switch (command)
                {
                    case Constants.BPSReadyCommand:
                        ParseBPSReadyCommandResponse(response);
                        break;
                    case Constants.GetHostNameCommand:
                        ParseGetHostNameCommandResponse(response);
                        break;
                    case Constants.GetEthDHCPCommand:
                        ParseGetEthDHCPCommandResponse(response);
                        break;
                    case Constants.GetEthSettingsCommand:
                        ParseGetEthSettingsCommandResponse(response);
                        break;
                    case Constants.GetPrinterPortNameCommand:
                        ParseGetPrinterPortNameCommandResponse(response);
                        break;
                    case Constants.GetWiFiScanListCommand:
                        ParseGetSSIDCommandResponse(response);
                        break;
                    case Constants.GetEthCableStatusCommand:
                        ParseGetEthCableStatusCommandResponse(response);
                        break;
                    case Constants.GetWiFiStatusCommand:
                        ParseGetWiFiStatusCommandResponse(response);
                        break;
                    case Constants.GetEthStatusCommand:
                        ParseGetEthStatusCommandResponse(response);
                        break;
                    case Constants.GetWiFiDirectStateCommand:
                        ParseGetWiFiDirectStateCommandResponse(response);
                        break;
                    case Constants.GetBluetoothStateCommand:
                        ParseGetBluetoothStateCommandResponse(response);
                        break;
                    case Constants.GetWiFiConnectedDetailsCommand:
                        ParseGetWiFiConnectedDetailsResponse(response);
                        break;
                    case Constants.GetWiFiIPCommand:
                        ParseGetWiFiIPCommandResponse(response);
                        break;
                    case Constants.GetEthMacCommand:
                        ParseGetEthMacCommandResponse(response);
                        break;
                    case Constants.GetWiFiMacCommand:
                        ParseGetWiFiMacCommandResponse(response);
                        break;
                    case Constants.GetDNSServersCommand:
                        ParseGetDNSServersCommandResponse(response);
                        break;
                    case Constants.GetQuickStartSettingsCommand:
                        ParseGetWiFiDirectSettingsCommandResponse(response);
                        break;
                    case Constants.GetBlueToothNameCommand:
                        ParseGetBlueToothNameCommandResponse(response);
                        break;
                    case Constants.GetBluetoothDiscoverCommand:
                        ParseGetBluetoothDiscoverCommandResponse(response);
                        break;
                    case Constants.GetBlueToothEncryptionCommand:
                        ParseGetBlueToothEncryptionCommandResponse(response);
                        break;
                    case Constants.GetBlueToothPINCommand:
                        ParseGetBlueToothPINCommandResponse(response);
                        break;

                }
                // Returns the field itself, not a copy, so the caller holds the same object the
                // next body parse would add to.
                return _parsedResponse;
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        #region Private Methods
        /// <summary>
        /// Null or empty gives an empty string. Any other value, whatever its length, becomes four
        /// asterisks, so the log shows neither the secret nor its length.
        /// </summary>
        private static string MaskSecret(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : "****";
        }

        /// <summary>
        /// The text is split on Constants.ASCIIFor31Char into mode, address, SSID and pass key, at
        /// indexes 0 to 3. Fewer than four parts makes the indexing throw.
        /// </summary>
        private void ParseGetWiFiDirectSettingsCommandResponse(byte[] response)
        {

            try
            {
                // Each byte becomes the char with the same code (0 to 255). Unlike Encoding.ASCII,
                // bytes above 127 keep their value instead of turning into '?'.
                var arrAllIndexValues = new char[response.Length];
                for (int y = 0; y <= response.Length - 1; y++)
                {
                    arrAllIndexValues[y] = Convert.ToChar(response[y]);
                }
                var strListSSID = new string(arrAllIndexValues);
                var StrList = strListSSID.Split(Constants.ASCIIFor31Char);
                StrList[1].Remove(0);
                // The address is taken from the binary bytes 2 to 5 instead of the text field.
                // ToUInt32, GetBytes and Reverse together give those four bytes in reverse order,
                // so 1, 0, 168, 192 becomes 192.168.0.1.
                StrList[1] = (new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(2).Take(10).ToArray(), 0)).Reverse().ToArray())).ToString();
                // Parsed from text in the invariant culture. A non-numeric first field throws
                // FormatException, which is logged and rethrown.
                GARNOTIXDataProvider.WiFiDirectMode = Int16.Parse(StrList[0], CultureInfo.InvariantCulture);
                // Reads back the dotted text built from the bytes above, so it always parses.
                GARNOTIXDataProvider.BPSWiFiDirectIPAddress = IPAddress.Parse(StrList[1]);
                GARNOTIXDataProvider.GARNOTIXWiFiDirectSSID = StrList[2];
                GARNOTIXDataProvider.GARNOTIXWiFiDirectPassKey = StrList[3];
                // add all in to arraylist
                _parsedResponse.Add(GARNOTIXDataProvider.WiFiDirectMode);
                // The list order after the status is mode, address, SSID, pass key, and callers
                // read the items by position.
                _parsedResponse.Add(GARNOTIXDataProvider.BPSWiFiDirectIPAddress);
                _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXWiFiDirectSSID);
                _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXWiFiDirectPassKey);

                GARNOTIXLog.WriteLogMsg("ParseGetWiFiDirectSettingsCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("WiFiDirectMode=" + GARNOTIXDataProvider.WiFiDirectMode);
                GARNOTIXLog.WriteLogMsg("BPSWiFiDirectIPAddress=" + GARNOTIXDataProvider.BPSWiFiDirectIPAddress);
                GARNOTIXLog.WriteLogMsg("GARNOTIXWiFiDirectSSID=" + GARNOTIXDataProvider.GARNOTIXWiFiDirectSSID);
                GARNOTIXLog.WriteLogMsg("GARNOTIXWiFiDirectPassKey=" + MaskSecret(GARNOTIXDataProvider.GARNOTIXWiFiDirectPassKey));
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetWiFiDirectSettingsCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Reads only the first byte. An empty body makes the [0] index throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void ParseGetBluetoothStateCommandResponse(byte[] response)
        {
            try
            {
                var state = response.Take(1).ToArray()[0];
                // Only the value 1 means enabled. 0, 2 and every other byte give false.
                GARNOTIXDataProvider.IsBNCBTEnabled = state == 1;
                _parsedResponse.Add(GARNOTIXDataProvider.IsBNCBTEnabled);

                GARNOTIXLog.WriteLogMsg("ParseGetBluetoothStateCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("Response for State:" + state);
                GARNOTIXLog.WriteLogMsg("isBNCBTEnabled=" + GARNOTIXDataProvider.IsBNCBTEnabled);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetBluetoothStateCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Same one-byte rule as the Bluetooth state: 1 gives true and any other value gives false.
        /// </summary>
        private void ParseGetWiFiDirectStateCommandResponse(byte[] response)
        {
            try
            {
                var state = response.Take(1).ToArray()[0];
                GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled = state == 1;
                _parsedResponse.Add(GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled);

                GARNOTIXLog.WriteLogMsg("ParseGetWiFiDirectStateCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("Response for State:" + state);
                GARNOTIXLog.WriteLogMsg("IsGARNOTIXWiFiDirectEnabled=" + GARNOTIXDataProvider.IsGARNOTIXWiFiDirectEnabled);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetWiFiDirectStateCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// First byte only. 1 sets the Ethernet flag and anything else clears it.
        /// </summary>
        private void ParseGetEthStatusCommandResponse(byte[] response)
        {
            try
            {
                var state = response.Take(1).ToArray()[0];
                GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled = state == 1;
                _parsedResponse.Add(GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled);

                GARNOTIXLog.WriteLogMsg("ParseGetEthStatusCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("Response for State:" + state);
                GARNOTIXLog.WriteLogMsg("isGARNOTIXEthernetEnabled=" + GARNOTIXDataProvider.IsGARNOTIXEthernetEnabled);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetEthStatusCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// The reply is ASCII text. Encoding.ASCII turns bytes above 127 into '?' before the checks
        /// below.
        /// </summary>
        private void ParseGetWiFiMacCommandResponse(byte[] response)
        {
            try
            {
                string strMACAddress;
                // A NUL anywhere in the text discards the reply and uses
                // Constants.SyranexMACAddress in its place.
                if (Encoding.ASCII.GetString(response).Contains('\0'))
                {
                    strMACAddress = Constants.SyranexMACAddress;
                }
                else
                {
                    // Upper-cased so hex digits compare the same whatever case the device sends.
                    strMACAddress = Encoding.ASCII.GetString(response).ToUpperInvariant();
                    // Fewer than six colon-separated parts counts as a partial address. "aa:bb:cc"
                    // becomes "AA:BB:CC" with three parts, and Constants.SyranexMACAddress is put
                    // in front of it.
                    if (strMACAddress.Split(':').Length < 6)
                    {
                        strMACAddress = Constants.SyranexMACAddress + strMACAddress;
                    }
                }
                // Only WiFiMACAddress is written here. The Ethernet parser below runs the same
                // steps for EthernetMACAddress.
                GARNOTIXDataProvider.WiFiMACAddress = strMACAddress;
                _parsedResponse.Add(GARNOTIXDataProvider.WiFiMACAddress);

                GARNOTIXLog.WriteLogMsg("ParseGetWiFiMacCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("WiFiMACAddress=" + GARNOTIXDataProvider.WiFiMACAddress);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetWiFiMacCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Same steps as the Wi-Fi MAC parser: a NUL gives the constant address, otherwise the text
        /// is upper-cased and a constant prefix is added when it has fewer than six colon parts.
        /// </summary>
        private void ParseGetEthMacCommandResponse(byte[] response)
        {
            try
            {
                string strMACAddress;
                // The text is decoded twice, once for this check and again below. Both decodings
                // give the same string.
                if (Encoding.ASCII.GetString(response).Contains('\0'))
                {
                    strMACAddress = Constants.SyranexMACAddress;
                }
                else
                {
                    strMACAddress = Encoding.ASCII.GetString(response).ToUpperInvariant();
                    if (strMACAddress.Split(':').Length < 6)
                    {
                        strMACAddress = Constants.SyranexMACAddress + strMACAddress;
                    }
                }
                GARNOTIXDataProvider.EthernetMACAddress = strMACAddress;
                _parsedResponse.Add(GARNOTIXDataProvider.EthernetMACAddress);

                GARNOTIXLog.WriteLogMsg("ParseGetEthMacCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("EthernetMACAddress=" + GARNOTIXDataProvider.EthernetMACAddress);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetEthMacCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Fills GARNOTIXDataProvider.ConnectedSSIDList and adds nothing to _parsedResponse. Its
        /// catch logs without rethrowing, so on a malformed reply the caller gets a status-only
        /// list and whatever dictionary entries were added before the failure.
        /// </summary>
        private void ParseGetWiFiConnectedDetailsResponse(byte[] response)
        {
            try
            {
                // A new dictionary is made on every call, so the Add calls below cannot collide
                // with keys left over from an earlier reply.
                GARNOTIXDataProvider.ConnectedSSIDList = new Dictionary<string, string>();
                string strListSSID = "";
                string[] arrConnectedSSID=new string[] { }; 

                GARNOTIXLog.WriteLogMsg("ParseGetWiFiSettingsCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");

                // Bytes are mapped to chars one by one with codes kept, so bytes such as the 241
                // separator survive into the string.
                for (int y = 0; y <= response.Length - 1; y++)
                {
                    strListSSID = strListSSID + Convert.ToChar(response[y]);
                }

                // Enterprise replies carry user name, password and private-key password, and fill
                // seven keys. Other replies fill three or four.
                if (strListSSID.Contains(Constants.EAP))
                {
                    // The compatibility check on "0x1019" picks between two enterprise layouts.
                    // When it fails, the older layout is used: four comma fields followed by
                    // credentials ended by the 241 separator.
                    if (!(CompatibleConfigCommandsModel.IsMethodCompatibleForCurrentVersion("0x1019")))
                    {
                        // strList comes from the whole text, so fields 0 to 3 are the status, SSID
                        // and two type fields whatever commas the credentials contain.
                        var strList = strListSSID.Split(Constants.CommaChar);
                        // Each comma field is cut from the front, so the same text inside a
                        // credential is kept. Remove(0, 4) then drops the four commas.
                        strListSSID = strListSSID.Remove(0, strList[0].Length);
                        strListSSID = strListSSID.Remove(0, strList[1].Length);
                        strListSSID = strListSSID.Remove(0, strList[2].Length);
                        strListSSID = strListSSID.Remove(0, strList[3].Length);
                        strListSSID = strListSSID.Remove(0, 4);
                        // Without a 241 separator arrConnectedSSID stays empty, and the [0] index
                        // below throws into the non-rethrowing catch.
                        if (strListSSID.Contains(Constants.ASCIIFor241Char))
                        {
                            var arr = strListSSID.Split(Constants.ASCIIFor241Char);
                            // The array gets four comma fields plus the 241-separated parts, less
                            // one, because each credential ends in 241 and the last part is empty.
                            arrConnectedSSID = new string[arr.Length + 3];
                            // Example: for 1,Home,A,B followed by u, p and k, each ending in the
                            // 241 separator, arr is u, p, k and an empty string. The target gets
                            // length 7, and indexes 0 to 3 come from the comma fields.
                            for (int i = 0; i <= 3; i++)
                            {
                                arrConnectedSSID[i] = strList[i];
                            }
                            // Indexes 4 to 6 take arr[0] to arr[2]. The trailing empty part of arr
                            // is never copied.
                            for (int i = 4; i <= arrConnectedSSID.Length - 1; i++)
                            {
                                arrConnectedSSID[i] = arr[i - 4];
                            }
                        }
                    }
                    else
                    {
                        // Newer layout: only the first comma field, the status, is cut off. The
                        // rest is separated by Constants.ASCIIFor31Char, so commas inside names
                        // and passwords are kept.
                        var strList = strListSSID.Split(Constants.CommaChar);
                        strListSSID = strListSSID.Remove(0, strList[0].Length);
                        // Removes the comma that ended the status field.
                        strListSSID = strListSSID.Remove(0, 1);
                        if (strListSSID.Contains(Constants.ASCIIFor31Char))
                        {
                            var arr = strListSSID.Split(Constants.ASCIIFor31Char);
                            // Same length as arr, not one more. Index 0 holds the status and
                            // indexes 1 onward take arr[0] up to the second-to-last part, so the
                            // last part is dropped. At least seven parts are needed for the seven
                            // keys below.
                            arrConnectedSSID = new string[arr.Length];
                            arrConnectedSSID[0] = strList[0];
                            for (int i = 1; i <= arrConnectedSSID.Length - 1; i++)
                            {
                                arrConnectedSSID[i] = arr[i - 1];
                            }
                        }
                    }
                    // Either layout must yield at least seven entries. A shorter array throws
                    // here, and the dictionary keeps only the keys added before the failure.
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("ConnectedStatus", arrConnectedSSID[0]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("SSID", arrConnectedSSID[1]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("NetworkAutehnticationType", arrConnectedSSID[2]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("AuthenticaitonType", arrConnectedSSID[3]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("UserName", arrConnectedSSID[4]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("Password", arrConnectedSSID[5]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("Private_Key_Password", arrConnectedSSID[6]);

                    GARNOTIXLog.WriteLogMsg("Connected SSID = " + arrConnectedSSID[1] + " " + arrConnectedSSID[0]);
                    GARNOTIXLog.WriteLogMsg("Connected NetworkAutehnticationType = " + arrConnectedSSID[2]);
                    GARNOTIXLog.WriteLogMsg("Connected AuthenticaitonType = " + arrConnectedSSID[3]);
                    GARNOTIXLog.WriteLogMsg("Connected UserName = " + arrConnectedSSID[1] + " " + arrConnectedSSID[4]);
                    GARNOTIXLog.WriteLogMsg("Connected Password = " + MaskSecret(arrConnectedSSID[5]));
                    GARNOTIXLog.WriteLogMsg("Connected PrivateKeyPassword = " + MaskSecret(arrConnectedSSID[6]));
                }
                else
                {
                    // Above the separator version the device may send 31-separated fields. At or
                    // below it, plain commas are used. This matches the choice the scan-list
                    // parser makes.
                    if (GARNOTIXDataProvider.FirmwareVersion > Constants.FWVersionSupportedScanlistAndGetWiFiDetailsCommaSeparator)
                    {
                        var StrList = strListSSID.Split(Constants.CommaChar);
                        // The comma split is done before this check, so StrList[0] is the status
                        // field in both branches.
                        if (strListSSID.Contains(Constants.ASCIIFor31Char))
                        {
                            // Cuts the status and its comma, then splits the rest on the 31
                            // separator, dropping the last part just as the enterprise branch
                            // does.
                            strListSSID = strListSSID.Remove(0, StrList[0].Length);
                            strListSSID = strListSSID.Remove(0, 1);
                            var arr = strListSSID.Split(Constants.ASCIIFor31Char);
                            arrConnectedSSID = new string[arr.Length];
                            arrConnectedSSID[0] = StrList[0];
                            for (int i = 1; i <= arrConnectedSSID.Length - 1; i++)
                            {
                                arrConnectedSSID[i] = arr[i - 1];
                            }
                        }
                        else
                        {
                            // Newer firmware that sent no 31 separator falls back to plain comma
                            // fields.
                            arrConnectedSSID = strListSSID.Split(Constants.CommaChar);
                        }
                    }
                    else
                    {
                        arrConnectedSSID = strListSSID.Split(Constants.CommaChar);
                    }
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("ConnectedStatus", arrConnectedSSID[0]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("SSID", arrConnectedSSID[1]);
                    GARNOTIXDataProvider.ConnectedSSIDList.Add("NetworkAutehnticationType", arrConnectedSSID[2]);
                    // The pass key is optional. It is added only when there are at least four
                    // entries, so an open network with three fields still parses.
                    if (arrConnectedSSID.Length - 1 > 2)
                    {
                        GARNOTIXDataProvider.ConnectedSSIDList.Add("PassKey", arrConnectedSSID[3]);
                    }
                    GARNOTIXLog.WriteLogMsg("Connected SSID = " + arrConnectedSSID[1] + arrConnectedSSID[0]);
                    GARNOTIXLog.WriteLogMsg("Connected NetworkAutehnticationType = " + arrConnectedSSID[2]);
                    if (arrConnectedSSID.Length - 1 > 2)
                    {
                        GARNOTIXLog.WriteLogMsg("Connected PassKey = " + MaskSecret(arrConnectedSSID[3]));
                    }
                }

                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetWiFiSettingsCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                // No rethrow, so ParseRemainingBytesOfResponse returns normally even when this
                // reply could not be read.
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Reads one byte: 1 sets IsGARNOTIXWiFiEnabled and any other value clears it.
        /// </summary>
        private void ParseGetWiFiStatusCommandResponse(byte[] response)
        {
            try
            {
                var state = response.Take(1).ToArray()[0];
                GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled = state == 1;
                _parsedResponse.Add(GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled);

                GARNOTIXLog.WriteLogMsg("ParseGetWiFiStatusCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("Response for State: " + state);
                GARNOTIXLog.WriteLogMsg("IsGARNOTIXWiFiEnabled = " + GARNOTIXDataProvider.IsGARNOTIXWiFiEnabled);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetWiFiStatusCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Fixed 13-byte layout: byte 0 is the DHCP flag, bytes 1 to 4 the address, 5 to 8 the mask
        /// and 9 to 12 the gateway. Each address is stored with its four bytes reversed.
        /// </summary>
        private void ParseGetWiFiIPCommandResponse(byte[] response)
        {
            try
            {
                // The same provider fields are written by the Ethernet settings and DHCP parsers,
                // so whichever reply is parsed last decides the stored values.
                GARNOTIXDataProvider.IsBNCDHCPEnabled = response.Take(1).ToArray()[0] == 1;
                // A body shorter than 13 bytes gives a short array here or below, and ToUInt32
                // throws ArgumentException.
                GARNOTIXDataProvider.BPSIpAddress = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(1).Take(4).ToArray(), 0)).Reverse().ToArray());
                GARNOTIXDataProvider.GARNOTIXSubnetMask = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(5).Take(4).ToArray(), 0)).Reverse().ToArray());
                GARNOTIXDataProvider.GARNOTIXGateway = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(9).Take(4).ToArray(), 0)).Reverse().ToArray());
                // add all in to arraylist
                _parsedResponse.Add(GARNOTIXDataProvider.IsBNCDHCPEnabled);
                _parsedResponse.Add(GARNOTIXDataProvider.BPSIpAddress);
                _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXSubnetMask);
                _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXGateway);

                GARNOTIXLog.WriteLogMsg("ParseGetWiFiIPCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("IsBNCDHCPEnabled = " + GARNOTIXDataProvider.IsBNCDHCPEnabled);
                GARNOTIXLog.WriteLogMsg("BPSIpAddress = " + GARNOTIXDataProvider.BPSIpAddress);
                GARNOTIXLog.WriteLogMsg("GARNOTIXSubnetMask = " + GARNOTIXDataProvider.GARNOTIXSubnetMask);
                GARNOTIXLog.WriteLogMsg("GARNOTIXGateway = " + GARNOTIXDataProvider.GARNOTIXGateway);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetWiFiIPCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// One byte: 1 means the cable is connected and any other value means it is not.
        /// </summary>
        private void ParseGetEthCableStatusCommandResponse(byte[] response)
        {
            try
            {
                var state = response.Take(1).ToArray()[0];
                GARNOTIXDataProvider.IsGARNOTIXCableConnected = state == 1;
                _parsedResponse.Add(GARNOTIXDataProvider.IsGARNOTIXCableConnected);

                GARNOTIXLog.WriteLogMsg("ParseGetEthCableStatusCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("Response for State: " + state);
                GARNOTIXLog.WriteLogMsg("IsGARNOTIXCableConnected = " + GARNOTIXDataProvider.IsGARNOTIXCableConnected);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetEthCableStatusCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Fills GARNOTIXDataProvider.WiFiListCount and WiFiScanList, with the networks ordered by
        /// RSSI from highest to lowest.
        /// </summary>
        private ArrayList ParseGetSSIDCommandResponse(byte[] response)
        {
            // Keyed by each network's field dictionary, with the RSSI as the value. Dictionary
            // keys compare by reference, so networks with equal fields or equal RSSI never
            // collide.
            var tempData = new Dictionary<Dictionary<string, string>, int>();
            try
            {
                GARNOTIXLog.WriteLogMsg("ParseGetSSIDCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");

                // Called before the filters below index Constants.WiFiList by field number.
                Constants.GetWiFiList();
                // Codes are kept byte for byte, as in the other text parsers. The text is then
                // split on commas for firmware at or below the separator version and on the 31
                // separator above it.
                var sbListSSID = new char[response.Length];
                for (int i = 0; i <= (response.Length - 1); i++)
                {
                    sbListSSID[i] = Convert.ToChar(response[i]);
                }
                // fetches list from garnotix
                string[] formatedList = (new string(sbListSSID)).Split(GARNOTIXDataProvider.FirmwareVersion <= Constants.FWVersionSupportedScanlistAndGetWiFiDetailsCommaSeparator ? Constants.CommaChar : Constants.ASCIIFor31Char);
                for (int i = 0; i <= formatedList.Length - 1; i++) { GARNOTIXLog.WriteLogMsg("List< from device = " + formatedList[i]); }
                // The first field is the network count. Convert.ToInt16 throws FormatException on
                // non-numeric text, and the exception is logged and rethrown.
                GARNOTIXDataProvider.WiFiListCount = Convert.ToInt16(formatedList[0]);
                // Drops the count so that index 0 is the first field of the first network, which
                // the filters' index formula requires.
                formatedList = formatedList.Skip(1).Take(formatedList.Length).ToArray();

                // to filter data and re-structure as dictonary
                if (GARNOTIXDataProvider.FirmwareVersion.Equals(Constants.FWVersionNotSupportedEnterPrise))
                {
                    // Chosen by exact equality of the firmware double with one version. Every
                    // other version, higher or lower, keeps enterprise networks.
                    FilterDataFWVersionNotSupportedEnterPrise(formatedList, tempData);
                }
                else
                {
                    FilterDataFWVersionSupportedEnterPrise(formatedList, tempData);
                }

                // to order scanlist by RSSI using LINQ
                var newData = tempData.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                // Only the field dictionaries are kept. The RSSI values served for sorting and are
                // not stored.
                GARNOTIXDataProvider.WiFiScanList = new ArrayList(newData.Keys);

                GARNOTIXLog.WriteLogMsg("WiFIScanlistCount = " + GARNOTIXDataProvider.WiFiListCount);
                GARNOTIXLog.WriteLogMsg("WiFiScanList Details " + GARNOTIXDataProvider.WiFiScanList.ToArray());
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetSSIDCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
            // The scan result goes into GARNOTIXDataProvider.WiFiScanList. The returned list holds only
            // the status code.
            return _parsedResponse;
        }
        /// <summary>
        /// Copies WiFiListCount records of Constants.PerNetworkListCount fields each, normalises
        /// the security field, and leaves out enterprise networks. With 10 fields per network,
        /// network 2 field 3 would be at index 23.
        /// </summary>
        private static void FilterDataFWVersionNotSupportedEnterPrise(string[] formatedList, Dictionary<Dictionary<string, string>, int> tempData)
        {
            // Trusts the count from the reply. If fewer fields arrived than count times the
            // per-network size, the index throws out of the loop and ParseGetSSIDCommandResponse
            // logs and rethrows.
            for (int network = 0; network <= GARNOTIXDataProvider.WiFiListCount - 1; network++)
            {
                var dataDict = new Dictionary<string, string>();
                // Both sides of the condition give the same index for network 0, since 0 times the
                // size plus field is just field.
                for (int field = 0; field < Constants.PerNetworkListCount; field++)
                { dataDict.Add(Constants.WiFiList[field], network > 0 ? formatedList[(network * (Constants.PerNetworkListCount)) + field] : formatedList[field]); }

                foreach (KeyValuePair<string, string> entry in dataDict) { GARNOTIXLog.WriteLogMsg(entry.Key + "=" + entry.Value); }

                // Field 8 carries the raw security text, and field 3 is overwritten with the
                // cleaned value. The Contains checks are ordinal and case-sensitive.
                if (dataDict[Constants.WiFiList[8]].Contains(Constants.WEP)
                    || dataDict[Constants.WiFiList[8]].Contains(Constants.PSK)
                    || dataDict[Constants.WiFiList[8]].Contains(Constants.OPEN))
                {
                    // PSK is tested before OPEN, so text containing both is treated as PSK.
                    if (dataDict[Constants.WiFiList[8]].Contains(Constants.PSK))
                    {
                        // Removes the hyphenated PSK suffix, leaving only the WPA type text.
                        dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[8]].Replace(Constants.HyphenPSK, Constants.NullString);
                    }
                    else if (dataDict[Constants.WiFiList[8]].Contains(Constants.OPEN))
                    {
                        dataDict[Constants.WiFiList[3]] = Constants.NONE;
                    }
                    else { dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[8]]; }
                    // Every WEP, PSK or open network is marked Personal in field 9.
                    dataDict[Constants.WiFiList[9]] = Constants.Personal;
                }
                else if (dataDict[Constants.WiFiList[8]].Contains(Constants.EAP))
                {
                    // Enterprise networks are skipped, so WiFiScanList can hold fewer entries than
                    // WiFiListCount.
                    continue;
                }
                // Runs for every network kept, including those whose field 8 matched none of the
                // types above and whose field 3 is left as sent.
                if (dataDict[Constants.WiFiList[3]].Contains(Constants.CCMP))
                {
                    dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[3]].Replace(Constants.CCMP, Constants.AES);
                }
                // Any field containing the WPA/WPA2 text is replaced as a whole, not only the
                // matching part.
                if (dataDict[Constants.WiFiList[3]].Contains(Constants.WPAWPA2))
                {
                    dataDict[Constants.WiFiList[3]] = Constants.WPAAuto;
                }
                // Looked up by the literal key "RSSI", which must be one of the Constants.WiFiList
                // names. A non-numeric value throws FormatException.
                tempData.Add(dataDict, (int)Convert.ToInt16(dataDict["RSSI"]));
            }
        }

        /// <summary>
        /// Same record layout and personal handling as the filter above, but enterprise networks
        /// are kept and marked Enterprise.
        /// </summary>
        private static void FilterDataFWVersionSupportedEnterPrise(string[] formatedList, Dictionary<Dictionary<string, string>, int> tempData)
        {
            // Same count-driven loop as the other filter, with the same exception when fields are
            // missing.
            for (int network = 0; network <= GARNOTIXDataProvider.WiFiListCount - 1; network++)
            {
                var dataDict = new Dictionary<string, string>();
                for (int field = 0; field < Constants.PerNetworkListCount; field++)
                { dataDict.Add(Constants.WiFiList[field], network > 0 ? formatedList[(network * (Constants.PerNetworkListCount)) + field] : formatedList[field]); }

                foreach (KeyValuePair<string, string> entry in dataDict) { GARNOTIXLog.WriteLogMsg(entry.Key + "=" + entry.Value); }

                if (dataDict[Constants.WiFiList[8]].Contains(Constants.WEP)
                    || dataDict[Constants.WiFiList[8]].Contains(Constants.PSK)
                    || dataDict[Constants.WiFiList[8]].Contains(Constants.OPEN))
                {
                    if (dataDict[Constants.WiFiList[8]].Contains(Constants.PSK))
                    {
                        dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[8]].Replace(Constants.HyphenPSK, Constants.NullString);
                    }
                    else if (dataDict[Constants.WiFiList[8]].Contains(Constants.OPEN))
                    {
                        dataDict[Constants.WiFiList[3]] = Constants.NONE;
                    }
                    else { dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[8]]; }
                    dataDict[Constants.WiFiList[9]] = Constants.Personal;
                }
                else if (dataDict[Constants.WiFiList[8]].Contains(Constants.EAP))
                {
                    // Removes the hyphenated EAP suffix, so field 3 keeps the type text that comes
                    // before it.
                    dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[8]].Replace(Constants.HyphenEAP, Constants.NullString);
                    // Field 9 tells Enterprise networks apart from the Personal ones for callers
                    // of WiFiScanList.
                    dataDict[Constants.WiFiList[9]] = Constants.Enterprise;
                }
                // Applied after the enterprise branch too, so an EAP network's CCMP also becomes
                // AES.
                if (dataDict[Constants.WiFiList[3]].Contains(Constants.CCMP))
                {
                    dataDict[Constants.WiFiList[3]] = dataDict[Constants.WiFiList[3]].Replace(Constants.CCMP, Constants.AES);
                }
                if (dataDict[Constants.WiFiList[3]].Contains(Constants.WPAWPA2))
                {
                    dataDict[Constants.WiFiList[3]] = Constants.WPAAuto;
                }
                // Every network reaches this line, because this filter has no skip.
                tempData.Add(dataDict, (int)Convert.ToInt16(dataDict["RSSI"]));
            }
        }

        /// <summary>
        /// Reads bytes 0 and 1 as a ushort in machine order and adds the raw number to the list.
        /// The DHCP flag is set only when that number equals 1.
        /// </summary>
        private void ParseGetEthDHCPCommandResponse(byte[] response)
        {
            try
            {

                // On a little-endian machine, bytes 01 00 give 1 and set the flag, while 00 01
                // give 256 and clear it. A body shorter than two bytes throws ArgumentException.
                var returnResult = BitConverter.ToUInt16(response.ToArray(), Constants.ZERO);
                _parsedResponse.Add(returnResult);
                // Writes the same IsBNCDHCPEnabled field as the settings parsers, so the reply
                // parsed last decides the value.
                GARNOTIXDataProvider.IsBNCDHCPEnabled = (returnResult == 1);

                GARNOTIXLog.WriteLogMsg("ParseGetEthDHCPCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("IsBNCDHCPEnabled = " + GARNOTIXDataProvider.IsBNCDHCPEnabled);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetEthDHCPCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        private void ParseGetDNSServersCommandResponse(byte[] response)
        {
            try
            {
                // Take(4) gives a shorter array on a short body, and ToUInt32 then throws
                // ArgumentException.
                GARNOTIXDataProvider.BPSPrimaryDNSServer = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(
                    response.Take(4).ToArray(), Constants.ZERO)).Reverse().ToArray());
                // Bytes 4 to 7 hold the secondary server.
                GARNOTIXDataProvider.BPSSecondaryDNSServer = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(
                    response.Skip(4).Take(4).ToArray(), Constants.ZERO)).Reverse().ToArray());
                _parsedResponse.Add(GARNOTIXDataProvider.BPSPrimaryDNSServer);
                _parsedResponse.Add(GARNOTIXDataProvider.BPSSecondaryDNSServer);

                GARNOTIXLog.WriteLogMsg("ParseGetDNSServersCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("PrimaryDNSServer = " + GARNOTIXDataProvider.BPSPrimaryDNSServer);
                GARNOTIXLog.WriteLogMsg("SecondaryDNSServer = " + GARNOTIXDataProvider.BPSSecondaryDNSServer);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetDNSServersCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Same 13-byte layout and byte reversal as ParseGetWiFiIPCommandResponse, writing the same
        /// provider fields, so the Wi-Fi and Ethernet replies overwrite each other's stored
        /// address.
        /// </summary>
        private void ParseGetEthSettingsCommandResponse(byte[] response)
        {
            try
            {
                var arrAllIndexValues = new char[response.Length];
                for (int y = 0; y <= response.Length - 1; y++)
                {
                    arrAllIndexValues[y] = Convert.ToChar(response[y]);
                }
                // Byte 0 equal to 1 means DHCP is on. Any other value means it is off.
                GARNOTIXDataProvider.IsBNCDHCPEnabled = response.Take(1).ToArray()[0] == 1;
                GARNOTIXDataProvider.BPSIpAddress = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(1).Take(4).ToArray(), 0)).Reverse().ToArray());
                GARNOTIXDataProvider.GARNOTIXSubnetMask = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(5).Take(4).ToArray(), 0)).Reverse().ToArray());
                GARNOTIXDataProvider.GARNOTIXGateway = new IPAddress(BitConverter.GetBytes(BitConverter.ToUInt32(response.Skip(9).Take(4).ToArray(), 0)).Reverse().ToArray());
                // add all in to arraylist
                _parsedResponse.Add(GARNOTIXDataProvider.IsBNCDHCPEnabled);
                _parsedResponse.Add(GARNOTIXDataProvider.BPSIpAddress);
                _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXSubnetMask);
                _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXGateway);

                GARNOTIXLog.WriteLogMsg("ParseGetEthSettingsCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("IsBNCDHCPEnabled = " + GARNOTIXDataProvider.IsBNCDHCPEnabled);
                GARNOTIXLog.WriteLogMsg("BPSIpAddress = " + GARNOTIXDataProvider.BPSIpAddress);
                GARNOTIXLog.WriteLogMsg("GARNOTIXSubnetMask = " + GARNOTIXDataProvider.GARNOTIXSubnetMask);
                GARNOTIXLog.WriteLogMsg("GARNOTIXGateway = " + GARNOTIXDataProvider.GARNOTIXGateway);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetEthSettingsCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Has no try or catch. A failure here is logged by the catch in
        /// ParseRemainingBytesOfResponse instead.
        /// </summary>
        private void ParseGetPrinterPortNameCommandResponse(byte[] response)
        {

            // ASCII decoding keeps any trailing NULs and turns bytes above 127 into '?'.
            GARNOTIXDataProvider.PrinterPortName = Encoding.ASCII.GetString(response);
            _parsedResponse.Add(GARNOTIXDataProvider.PrinterPortName);

            GARNOTIXLog.WriteLogMsg("ParseGetPrinterPortNameCommandResponse() Starts");
            GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
            GARNOTIXLog.WriteLogMsg("PrinterPortName = " + GARNOTIXDataProvider.PrinterPortName);
            GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
            GARNOTIXLog.WriteLogMsg("ParseGetPrinterPortNameCommandResponse() Ends");
        }

        /// <summary>
        /// The whole body is read as the host name, with no trimming or length check.
        /// </summary>
        private void ParseGetHostNameCommandResponse(byte[] response)
        {
            try
            {
                // An empty body gives an empty string, which is still added to the list.
                string returnResult = Encoding.ASCII.GetString(response);
                _parsedResponse.Add(returnResult);
                GARNOTIXDataProvider.PCHostName = returnResult.ToString(CultureInfo.InvariantCulture);

                GARNOTIXLog.WriteLogMsg("ParseGetHostNameCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("PCHostName = " + GARNOTIXDataProvider.PCHostName);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetHostNameCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }
        /// <summary>
        /// Maps the first byte to one of three mode constants: 0 is private, 1 public and 2 off.
        /// </summary>
        private void ParseGetBluetoothDiscoverCommandResponse(byte[] response)
        {
            // An empty body makes the [0] index throw. There is no local catch, so the dispatcher
            // logs and rethrows.
            var binaryMode = response.Take(1).ToArray()[0];
            // Any other byte matches no case, so GARNOTIXBluetoothMode keeps its earlier value,
            // and that earlier value is what gets added below.
            switch (binaryMode)
            {
                case 0:
                    GARNOTIXDataProvider.GARNOTIXBluetoothMode = Constants.PrivateMode;
                    break;
                case 1:
                    GARNOTIXDataProvider.GARNOTIXBluetoothMode = Constants.PublicMode;
                    break;
                case 2:
                    GARNOTIXDataProvider.GARNOTIXBluetoothMode = Constants.OffMode;
                    break;
            }

            _parsedResponse.Add(GARNOTIXDataProvider.GARNOTIXBluetoothMode);
            GARNOTIXLog.WriteLogMsg("ParseGetBluetoothDiscoverCommandResponse() Starts");
            GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
            GARNOTIXLog.WriteLogMsg("PCBluetoothMode = " + GARNOTIXDataProvider.GARNOTIXBluetoothMode);
            GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
            GARNOTIXLog.WriteLogMsg("ParseGetBluetoothDiscoverCommandResponse() Ends");

        }

        /// <summary>
        /// The whole body is the name as ASCII text. ToString with a culture returns the same
        /// string.
        /// </summary>
        private void ParseGetBlueToothNameCommandResponse(byte[] response)
        {
            try
            {
                // The decoded text is added to the list before it is stored on the provider, so
                // both hold the same value.
                string returnResult = Encoding.ASCII.GetString(response);
                _parsedResponse.Add(returnResult);
                GARNOTIXDataProvider.GARNOTIXBluetoothName = returnResult.ToString(CultureInfo.InvariantCulture);

                GARNOTIXLog.WriteLogMsg("ParseGetBlueToothCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("PCBluetoothName = " + GARNOTIXDataProvider.GARNOTIXBluetoothName);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetBlueToothCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// One byte: 1 sets the encryption flag and any other value clears it.
        /// </summary>
        private void ParseGetBlueToothEncryptionCommandResponse(byte[] response)
        {
            try
            {
                // The encryption flag is stored but not added to the result list, so callers only
                // see it through GARNOTIXDataProvider.
                var returnResult = response.Take(1).ToArray()[0];
                GARNOTIXDataProvider.IsGARNOTIXBlueToothEncription = (returnResult == 1);

                GARNOTIXLog.WriteLogMsg("ParseGetBlueToothEncryptionCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("IsGARNOTIXBlueToothEncription = " + GARNOTIXDataProvider.IsGARNOTIXBlueToothEncription);
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetBlueToothEncryptionCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        /// <summary>
        /// The PIN is stored and returned in plain text, and only the log line masks it.
        /// </summary>
        private void ParseGetBlueToothPINCommandResponse(byte[] response)
        {
            try
            {
                // The whole body becomes the PIN, including any NULs.
                string returnResult = Encoding.ASCII.GetString(response);
                _parsedResponse.Add(returnResult);
                GARNOTIXDataProvider.GARNOTIXBlueToothPIN = returnResult;

                GARNOTIXLog.WriteLogMsg("ParseGetBlueToothPINCommandResponse() Starts");
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("GARNOTIXBlueToothPIN = " + MaskSecret(GARNOTIXDataProvider.GARNOTIXBlueToothPIN));
                GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                GARNOTIXLog.WriteLogMsg("ParseGetBlueToothPINCommandResponse() Ends");
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }
        /// <summary>
        /// The body needs at least 9 bytes: SKU code, three ushort fields and a boot-mode byte. An
        /// all-zero body is reported as an error instead of being parsed.
        /// </summary>
        private void ParseBPSReadyCommandResponse(byte[] response)
        {
            int zeroValueCounter = 0;
            try
            {
                // Counts zero bytes. An empty body counts 0 against a length of 0, so it is also
                // treated as an error.
                zeroValueCounter += response.Count(byt => byt == 0);
                // On error only the two error fields are set. The list keeps just the status, and
                // no version fields are written.
                if (zeroValueCounter == response.Length)
                {
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    GARNOTIXDataProvider.Errorcode = Constants.GenericResponseErrorCode;
                    return;
                }
                // Bytes 0 and 1 in machine order form the key looked up in Constants.SKUModels.
                ushort sku = BitConverter.ToUInt16(response.Take(2).ToArray(), 0);
                string strSKU = null;
                // A missing key leaves strSKU null, so the branch below adds an empty name in its
                // place.
                Constants.SKUModels.TryGetValue(sku, out strSKU);
                if (strSKU != null)
                {
                    _parsedResponse.Add(strSKU);
                }
                else
                {
                    // An unknown SKU keeps its place as an empty model name, so the later items
                    // keep their indexes.
                    _parsedResponse.Add(string.Empty);
                }
                // Three ushorts from bytes 2 to 7 land at list indexes 2, 3 and 4. Index 2 is the
                // major firmware number, 3 the minor and 4 the protocol version.
                _parsedResponse.Add(BitConverter.ToUInt16(response.Skip(2).Take(2).ToArray(), 0));
                _parsedResponse.Add(BitConverter.ToUInt16(response.Skip(4).Take(2).ToArray(), 0));
                _parsedResponse.Add(BitConverter.ToUInt16(response.Skip(6).Take(2).ToArray(), 0));

                // ToBoolean is true for any non-zero byte, and that picks Constants.Normal over
                // Constants.SerialDebug.
                bool isBPSNormalMode = BitConverter.ToBoolean(response.Skip(8).Take(1).ToArray(), 0);
                _parsedResponse.Add(isBPSNormalMode ? Constants.Normal : Constants.SerialDebug);

                // The index reads below depend on the order of the Add calls above, with the
                // status already at index 0.
                if (_parsedResponse.Count > 0)
                {
                    // Index 0 is the status code and index 1 the SKU model name.
                    GARNOTIXDataProvider.SKUModel = _parsedResponse[1].ToString();
                    GARNOTIXDataProvider.BootMode = _parsedResponse[5].ToString();
                    // Index 4, the third ushort, is stored as text.
                    GARNOTIXDataProvider.ProtocolVersion = _parsedResponse[4].ToString();
                    // The hardware version takes index 2, the same major value the firmware
                    // version uses.
                    GARNOTIXDataProvider.HardwareVersion = int.Parse(_parsedResponse[2].ToString());
                    // Built as text, so major 3 and minor 12 give 3.12, and minor 5 gives 3.5. The
                    // invariant culture makes "." the decimal point on every locale. The Wi-Fi
                    // parsers compare this value with version constants.
                    GARNOTIXDataProvider.FirmwareVersion = double.Parse(_parsedResponse[2].ToString() + "." + _parsedResponse[3].ToString(), CultureInfo.InvariantCulture);

                    GARNOTIXLog.WriteLogMsg("ParseBPSReadyCommandResponse() Starts");
                    GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                    GARNOTIXLog.WriteLogMsg("SKUModel = " + GARNOTIXDataProvider.SKUModel);
                    GARNOTIXLog.WriteLogMsg("BootMode = " + GARNOTIXDataProvider.BootMode);
                    GARNOTIXLog.WriteLogMsg("ProtocolVersion = " + GARNOTIXDataProvider.ProtocolVersion);
                    GARNOTIXLog.WriteLogMsg("FirmwareVersion = " + GARNOTIXDataProvider.FirmwareVersion);
                    GARNOTIXLog.WriteLogMsg("*****************************************************************************************");
                    GARNOTIXLog.WriteLogMsg("ParseBPSReadyCommandResponse() Ends");
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
                throw;
            }
        }

        #endregion

        #endregion
    }
}

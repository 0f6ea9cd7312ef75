/*
 * Builds the byte packets sent to the device for a configuration command. FormRequest first
 * measures every data item and any file payload to fill the length field. It stores header, length
 * and command code in the shared _request list, then calls ParseRequest, which turns that list,
 * the items and the file bytes into one array. The measuring pass and the writing pass must
 * classify each item the same way, or the length field will not match the payload. Errors are
 * logged and yield an empty array rather than an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using RenreTix.Utilities;

namespace RenreTix
{
    public class GARNOTIXConfigCommandCreator
    {
        public GARNOTIXConfigCommandCreator()
        {
            this.TotalLengthExcludesHeader = 0;
        }

        /// <summary>
        /// Byte count of everything after the 2-byte header and 4-byte length field, which is the
        /// 2-byte command code plus the payload. It is reset on each FormRequest, so it always
        /// reflects the last packet built.
        /// </summary>
        public int TotalLengthExcludesHeader;

        private string _configCommand = string.Empty;

        /// <summary>
        /// Holds header, length and command code, in that order, between FormRequest and
        /// ParseRequest. ParseRequest reads indexes 0 to 2 from it.
        /// </summary>
        private ArrayList _request = new ArrayList();

        /// <summary>
        /// Data items are strings whose markers choose their encoding. A file named by
        /// fileNeeedsToTransfer is read from disk and takes precedence over fileAlreadyLoaded when
        /// both are given. Example: command "0x0036" with items "True" and "abc" gives a length of
        /// 2 + 1 + 3 = 6 and a 12-byte packet (2 header + 4 length + 6).
        /// </summary>
        public byte[] FormRequest(string command, ArrayList data, string fileNeeedsToTransfer, byte[] fileAlreadyLoaded = null)
        {
            byte[] parseRequest = new byte[] { };
            var utfEncoding = new UTF8Encoding();
            _request = new ArrayList();
            try
            {
                // Starts at 2 to count the command code, which sits after the length field and is
                // included in it.
                TotalLengthExcludesHeader = 0x02;
                if (data != null)
                {
                    for (int i = 0; i <= data.Count - 1; i++)
                    {
                        int intLengthOfData = 0;
                        // Each branch must count exactly the bytes ParseRequest writes for the
                        // same item. An address is 4 bytes, plus 1 when the item carries the
                        // trailing terminator.
                        if (data[i].ToString().Contains(Constants.IP))
                        {
                            data[i].ToString().Replace(Constants.IP, string.Empty);
                            intLengthOfData = 4;
                            if (data[i].ToString().EndsWith(Constants.ASCIIFor31))
                            {
                                intLengthOfData = intLengthOfData + 1;
                            }
                        }
                        else if (data[i].ToString().Contains(Constants.Byte))
                        {
                            string strData = data[i].ToString().Replace(Constants.Byte, string.Empty);
                            // ParseRequest writes the decimal value as a single byte.
                            intLengthOfData = 1;
                        }
                        else if (data[i].ToString().Contains(Constants.ASCIIFor241))
                        {
                            string strData = data[i].ToString().Replace(Constants.ASCIIFor241, string.Empty);
                            // UTF-8 byte count of the text plus one for the terminator byte
                            // ParseRequest appends. For example, "héllo" is 6 bytes, so it counts
                            // as 7.
                            intLengthOfData = utfEncoding.GetBytes(strData).Length;
                            intLengthOfData++;
                        }
                        else if (data[i].ToString().Contains(Constants.ASCIIFor31))
                        {
                            string strData = data[i].ToString().Replace(Constants.ASCIIFor31, string.Empty);
                            intLengthOfData = utfEncoding.GetBytes(strData).Length;
                            intLengthOfData++;
                        }
                        else if (data[i].ToString().Contains(Constants.FileSize))
                        {
                            // A file size is written as a 4-byte integer.
                            intLengthOfData = intLengthOfData + 0x04;
                        }
                        else if (data[i].ToString().Contains(Constants.PrivateMode))
                        {
                            intLengthOfData = intLengthOfData + 0x01;
                        }
                        else if (data[i].ToString().Contains(Constants.PublicMode))
                        {
                            intLengthOfData = intLengthOfData + 0x01;
                        }
                        else if (data[i].ToString().ToLower().Equals(Constants.TrueString.ToLower()) || data[i].ToString().ToLower().Equals(Constants.FalseString.ToLower()))
                        {
                            // True and false, in any letter case, become one byte.
                            intLengthOfData = 1;
                        }
                        else
                        {
                            // Anything else is sent as its raw UTF-8 bytes with no terminator.
                            intLengthOfData = utfEncoding.GetBytes(data[i].ToString()).Length;
                        }
                        TotalLengthExcludesHeader = TotalLengthExcludesHeader + intLengthOfData;
                    }
                }

                var dataLoaded = new byte[] { };
                // File bytes are appended after all data items and are counted in the length.
                if (fileNeeedsToTransfer != null)
                {
                    int intLengthOfData = 0;
                    dataLoaded = ReadFileData(fileNeeedsToTransfer);
                    intLengthOfData = dataLoaded.Length;
                    TotalLengthExcludesHeader = TotalLengthExcludesHeader + intLengthOfData;
                }
                else if (fileAlreadyLoaded != null)
                {
                    dataLoaded = fileAlreadyLoaded;
                    TotalLengthExcludesHeader += dataLoaded.Length;
                }



                // The header ID and the command are hex strings with or without a 0x prefix. For
                // example, "0x180C" becomes "180C" and parses to 6156.
                var header = Constants.BPSHeaderId.StartsWith("0x") ? Int16.Parse(Constants.BPSHeaderId.Substring(2), NumberStyles.HexNumber) : Int16.Parse(Constants.BPSHeaderId, NumberStyles.HexNumber);
                _request.Add(header);
                _request.Add(TotalLengthExcludesHeader);
                if (command != null)
                {
                    var commandCode = command.StartsWith("0x") ? Int16.Parse(command.Substring(2), NumberStyles.HexNumber) : Int16.Parse(command, NumberStyles.HexNumber);
                    _request.Add(commandCode);
                }
                // Any exception above leaves parseRequest empty, so callers get a zero-length
                // array rather than an exception.
                parseRequest = ParseRequest(data, dataLoaded);
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return parseRequest;
        }

        /// <summary>
        /// Reads the whole file byte by byte into an array sized to the file length. If the file
        /// cannot be opened, the error is logged and the empty array is returned.
        /// </summary>
        public static byte[] ReadFileData(string filePath)
        {
            byte[] buffer = new byte[] { };
            try
            {
                var br = new BinaryReader(File.Open(filePath, FileMode.Open));
                int i = 0;
                int len = (int)br.BaseStream.Length;
                buffer = new byte[len];
                while (i < len)
                {
                    buffer[i] = br.ReadByte();
                    i++;
                }
                br.Close();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return buffer;
        }

        /// <summary>
        /// Reads Length bytes from the stream's current position, so the stream has to be at
        /// position 0. Closing the reader also closes the stream passed in.
        /// </summary>
        public static byte[] ReadFileDataFromStream(MemoryStream stream)
        {
            byte[] buffer = new byte[] { };
            try
            {
                var br = new BinaryReader(stream);
                int length = (int)br.BaseStream.Length;
                buffer = new byte[length];

                for (var i = 0; i < length; i++)
                {
                    buffer[i] = br.ReadByte();
                }
                br.Close();
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }

            return buffer;
        }

        /// <summary>
        /// Writes the 2-byte header, the 4-byte length and the 2-byte command from _request in
        /// BitConverter's machine byte order (little-endian on typical Windows hardware). Each data
        /// item follows, then the file bytes.
        /// </summary>
        private byte[] ParseRequest(ArrayList data, byte[] fileData)
        {
            byte[] packet = new byte[] { };
            try
            {
                if (_request != null)
                {
                    var request = new List<byte>();
                    var utfEncoding = new UTF8Encoding();
                    request.AddRange(BitConverter.GetBytes(Convert.ToInt16(_request[0])).Select(a => a).ToList());
                    request.AddRange(BitConverter.GetBytes(Convert.ToInt32(_request[1])).Select(a => a).ToList());
                    request.AddRange(BitConverter.GetBytes(Convert.ToInt16(_request[2])).Select(a => a).ToList());
                    if (data != null && data.Count > 0)
                    {
                        foreach (string str in data)
                        {
                            // The checks run in this order, so an item equal to the true or false
                            // strings is always one byte, even if it also contains another marker.
                            if (str.ToLower().Equals(Constants.TrueString.ToLower()))
                            {
                                request.Add(0x01);
                            }
                            else if (str.ToLower().Equals(Constants.FalseString.ToLower()))
                            {
                                request.Add(0x00);
                            }
                            else if (str.StartsWith(Constants.IP))
                            {
                                if (str.EndsWith(Constants.ASCIIFor31))
                                {
                                    string temp = str.Remove(str.Length - 1);
                                    request.AddRange(IPAddress.Parse(temp.Remove(0, 2)).GetAddressBytes().Reverse().ToArray());
                                    request.Add(31);
                                }
                                else
                                {
                                    request.AddRange(IPAddress.Parse(str.Remove(0, 2)).GetAddressBytes().Reverse().ToArray());
                                }
                            }
                            else if (str.StartsWith(Constants.Byte))
                            {
                                // Parses the decimal after the first four characters and writes it
                                // as one byte. Convert.ToByte throws for values outside 0 to 255,
                                // which makes the whole result empty.
                                var byteValue = Int16.Parse(str.Remove(0, 4), CultureInfo.InvariantCulture);
                                request.Add(Convert.ToByte(byteValue));
                            }
                            else if (str.EndsWith(Constants.ASCIIFor241))
                            {
                                string subString = str.Remove(str.Length - 1);
                                request.AddRange(utfEncoding.GetBytes(subString));
                                request.Add(241);
                            }
                            else if (str.EndsWith(Constants.ASCIIFor31))
                            {
                                string subString = str.Remove(str.Length - 1);
                                request.AddRange(utfEncoding.GetBytes(subString));
                                request.Add(31);
                            }
                            else if (str.StartsWith(Constants.FileSize))
                            {
                                // Skips the first eight characters and writes the rest as a 4-byte
                                // integer.
                                var fileSize = int.Parse(str.Remove(0, 8), CultureInfo.InvariantCulture);
                                request.AddRange(BitConverter.GetBytes(fileSize));
                            }
                            else if (str.Contains(Constants.PrivateMode))
                            {
                                // Private mode is sent as 0, and public mode below as 1.
                                request.Add(0x00);
                            }
                            else if (str.Contains(Constants.PublicMode))
                            {
                                request.Add(0x01);
                            }
                            else
                            {
                                request.AddRange(utfEncoding.GetBytes(str));
                            }
                        }
                    }

                    if (fileData != null && fileData.Count() > 0)
                    {
                        request.AddRange(fileData);
                    }

                    packet = new byte[request.Count];
                    request.CopyTo(packet);

                    // Logs the packet as spaced hex pairs, for example "Request: 0A 1B ".
                    var requestString = new StringBuilder();
                    requestString.Append("Request: ");
                    foreach (byte b in request)
                    {
                        requestString.Append(b.ToString("X2"));
                        requestString.Append(" ");
                    }
                    GARNOTIXLog.WriteLogMsg(requestString.ToString());
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
            return packet;
        }
    }
}

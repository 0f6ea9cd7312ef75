/*
 * Talks to a printer through the Windows bidirectional spooler COM objects, sending one named
 * schema request per call and turning the binary reply into bytes, an integer or a boolean. Every
 * public method goes through one of four private senders. Each sender creates new IBidiSpl and
 * IBidiRequest instances and binds to the printer by name. It then calls SendCommand to set the
 * schema, attach optional input bytes and issue Get or Set, reads the first output entry where it
 * needs a reply, and unbinds. Nothing is shared between calls except the static command
 * descriptors and the COM types resolved from CLSIDs. Empty replies surface as null, which several
 * public wrappers turn into false, -1 or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using RenreTix;
using RenreTix.Interfaces;

namespace RenreTix
{
    public sealed class SyranexBidiHelper
    {
        #region Fields

        /// <summary>
        /// Each descriptor pairs a schema name with the verb SendCommand issues. The Set
        /// descriptors are sent only through SendVglCommand, which reads no reply.
        /// </summary>
        private static readonly BidiCommand START_VGL_DATA_THREAD = new BidiCommand()
        { Action = BidiAction.Set, SchemaName = "StartVglDataThread" };

        private static readonly BidiCommand STOP_VGL_DATA_THREAD = new BidiCommand()
        { Action = BidiAction.Set, SchemaName = "StopVglDataThread" };

        private static readonly BidiCommand GET_VGL_DATA = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "VglData" };

        private static readonly BidiCommand QUERY_VGL_DATA = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "QueryVglData" };

        /// <summary>
        /// Resolved once, when the class is first used. Activator.CreateInstance then makes fresh
        /// COM objects of these types on every call.
        /// </summary>
        internal static readonly System.Type _typeBidiSpl = Type.GetTypeFromCLSID(BidiSplConstants.CLSID_BidiSpl);
        internal static readonly System.Type _typeBidiRequest = Type.GetTypeFromCLSID(BidiSplConstants.CLSID_BidiRequest);

        /// <summary>
        /// Has the same schema name as BIDI_VERSION; GetBidiVersion sends this private one.
        /// </summary>
        private static readonly BidiCommand GET_BIDI_VERSION = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Bidi Version" };

        internal static readonly BidiCommand OPEN_PORT = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Open Port" };

        internal static readonly BidiCommand CLOSE_PORT = new BidiCommand()
        { Action = BidiAction.Set, SchemaName = "Close Port" };

        internal static readonly BidiCommand BIDI_VERSION = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Bidi Version" };

        /// <summary>
        /// Goes out as a Get even though it carries input bytes, and WriteData reads its reply as
        /// an integer.
        /// </summary>
        internal static readonly BidiCommand WRITE_DATA = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Write Data" };

        internal static readonly BidiCommand READ_DATA = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Read Data" };
        private static readonly BidiCommand READ_MULTIPLE_DATA = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Read Multiple Data" };
        internal static readonly BidiCommand READ_ALL_MULTIPLE_DATA_TILL_SIGNAL = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Read All Multiple Data Till Signal" };
        internal static readonly BidiCommand READ_SIZE_THEN_DATA = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Read Size Then Data" };

        private static readonly BidiCommand GET_PRINTER_STATUS = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Printer Status" };
        private static readonly BidiCommand GET_FIRMWARE_VERSION = new BidiCommand()
        { Action = BidiAction.Get, SchemaName = "Firmware Version" };


        #endregion

        #region Public Methods

        /// <summary>
        /// All members are static, and the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        private SyranexBidiHelper()
        { }

        public static void StartVglQuery(string printerName)
        {
            SendVglCommand(printerName, START_VGL_DATA_THREAD);
        }

        public static void StopVglQuery(string printerName)
        {
            SendVglCommand(printerName, STOP_VGL_DATA_THREAD);
        }

        /// <summary>
        /// buffer is null when the printer's reply carries no bytes.
        /// </summary>
        public static void GetVglData(string printerName, out byte[] buffer)
        {
            buffer = SendVglCommandRecvByteArray(printerName, GET_VGL_DATA, null);
        }

        /// <summary>
        /// A missing reply counts as false, the same as a zero reply.
        /// </summary>
        public static bool QueryVglData(string printerName)
        {
            bool? retVal = SendVglCommandRecvAsBool(printerName, QUERY_VGL_DATA, null);

            return (retVal.HasValue ? retVal.Value : false);
        }

        #endregion
        //Get Printer Status
        public static void GetPrinterStatus(string printerName, out byte[] buffer)
        {
            buffer = SendVglCommandRecvByteArray(printerName, GET_PRINTER_STATUS, null);
        }

        //Get firmware version
        public static void GetFirmwareVersion(string printerName, out byte[] buffer)
        {
            buffer = SendVglCommandRecvByteArray(printerName, GET_FIRMWARE_VERSION, null);
        }
        /// <summary>
        /// Returns -1 when the reply carries no bytes; otherwise it returns the first four bytes
        /// read as an Int32.
        /// </summary>
        public static int GetBidiVersion(string printerName)
        {
            int? retVal = SendVglCommandRecvAsInt(printerName, GET_BIDI_VERSION, null);

            if (!retVal.HasValue)
            {
                return -1;
            }

            return retVal.Value;
        }
        public static bool OpenPort(string printerName)
        {
            bool? retVal = SendVglCommandRecvAsBool(printerName, OPEN_PORT, null);

            return (retVal.HasValue ? retVal.Value : false);
        }
        public static void ClosePort(string printerName)
        {
            SendVglCommand(printerName, CLOSE_PORT);
        }
        /// <summary>
        /// Sends data as the request's input and returns the integer in the reply, or 0 when the
        /// reply is empty.
        /// </summary>
        public static int WriteData(string printerName, byte[] data)
        {
            int? retVal = SendVglCommandRecvAsInt(printerName, WRITE_DATA, data);

            if (!retVal.HasValue)
            {
                return 0;
            }

            return retVal.Value;
        }
        /// <summary>
        /// The requested count is sent as four unsigned bytes in machine byte order. A negative
        /// count becomes a large unsigned value; for example, -1 becomes 0xFFFFFFFF.
        /// </summary>
        public static byte[] ReadData(string printerName, int bytesToRead)
        {
            byte[] data = BitConverter.GetBytes((uint)bytesToRead);

            return SendVglCommandRecvByteArray(printerName, READ_DATA, data);
        }

        /// <summary>
        /// Splits the reply into frames, each a 4-byte Int32 length followed by that many payload
        /// bytes. For example, 02 00 00 00 AA BB 01 00 00 00 CC yields two payloads, {AA BB} and
        /// {CC}. The result is a list that may be empty but is never null.
        /// </summary>
        public static IEnumerable<byte[]> ReadMultipleData(string printerName, uint bytesToRead)
        {
            var retVal = new List<byte[]>();
            byte[] data = BitConverter.GetBytes(bytesToRead);

            byte[] buf = SendVglCommandRecvByteArray(printerName, READ_MULTIPLE_DATA, data);

            // A null reply or one shorter than four bytes skips parsing and returns the empty
            // list.
            if (buf != null && buf.Length >= 4)
            {
                List<byte> inData = new List<byte>(buf);

                // The loop needs more than four bytes left, so a trailing length header with
                // nothing after it is ignored. A reply of exactly 00 00 00 00, for instance,
                // yields no frames.
                while (inData.Count > 4)
                {
                    var lengthBytes = new byte[4];
                    inData.CopyTo(0, lengthBytes, 0, 4);
                    inData.RemoveRange(0, 4);
                    var payloadLength = BitConverter.ToInt32(lengthBytes, 0);

                    // A negative length, or one longer than the bytes left, stops parsing; frames
                    // already read are still returned.
                    if (payloadLength < 0 || payloadLength > inData.Count)
                        break;

                    var payload = new byte[payloadLength];
                    inData.CopyTo(0, payload, 0, payloadLength);
                    inData.RemoveRange(0, payloadLength);
                    retVal.Add(payload);
                }
            }

            return retVal;
        }
        #region private Methods

        /// <summary>
        /// Binds, sends and unbinds without reading any output, so the caller learns nothing about
        /// the result.
        /// </summary>
        private static void SendVglCommand(string printerName, BidiCommand command)
        {
            IBidiSpl iBidiSpl = Activator.CreateInstance(_typeBidiSpl) as IBidiSpl;
            IBidiRequest iBidiRequest = Activator.CreateInstance(_typeBidiRequest) as IBidiRequest;

            // Bind printer object to bidi object
            iBidiSpl.BindDevice(printerName, BidiSplConstants.BIDI_ACCESS_USER);

            // send the command to the printer
            SendCommand(command, null, iBidiSpl, iBidiRequest);

            // unbind printer from the bidi object.
            iBidiSpl.UnbindDevice();
        }

        /// <summary>
        /// Returns a managed copy of the first output entry's binary data, or null when that entry
        /// has no bytes.
        /// </summary>
        private static byte[] SendVglCommandRecvByteArray(string printerName, BidiCommand command, byte[] dataToWrite)
        {
            byte[] retVal = null;

            IBidiSpl iBidiSpl = Activator.CreateInstance(_typeBidiSpl) as IBidiSpl;
            IBidiRequest iBidiRequest = Activator.CreateInstance(_typeBidiRequest) as IBidiRequest;

            // Bind printer object to bidi object
            iBidiSpl.BindDevice(printerName, BidiSplConstants.BIDI_ACCESS_USER);

            // send the command to the printer
            SendCommand(command, dataToWrite, iBidiSpl, iBidiRequest);

            string gPtSchema;
            int pNumType, BinDataCnt = 0;
            IntPtr BinDataBuf;

            // Index 0 is the only output entry this method reads, and the schema and type it
            // reports are not used.
            iBidiRequest.GetOutputData(0, out gPtSchema, out pNumType, out BinDataBuf, out BinDataCnt);

            if (!string.IsNullOrEmpty(gPtSchema))
                Marshal.FreeHGlobal(Marshal.StringToHGlobalUni(gPtSchema));

            // The native buffer is copied into a managed array and freed at once, so the returned
            // array does not depend on it.
            if (BinDataCnt != 0)
            {
                retVal = new byte[BinDataCnt];
                System.Runtime.InteropServices.Marshal.Copy(BinDataBuf, retVal, 0, BinDataCnt);
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(BinDataBuf);
            }

            // unbind printer from the bidi object.
            iBidiSpl.UnbindDevice();

            return retVal;
        }

        /// <summary>
        /// Reads the first four reply bytes as an Int32 in machine byte order; 05 00 00 00 gives 5
        /// on little-endian Windows. An empty reply gives null, and a reply of one to three bytes
        /// makes BitConverter.ToInt32 throw.
        /// </summary>
        private static int? SendVglCommandRecvAsInt(string printerName, BidiCommand command, byte[] dataToWrite)
        {
            int? retVal = null;

            IBidiSpl iBidiSpl = Activator.CreateInstance(_typeBidiSpl) as IBidiSpl;
            IBidiRequest iBidiRequest = Activator.CreateInstance(_typeBidiRequest) as IBidiRequest;

            // Bind printer object to bidi object
            iBidiSpl.BindDevice(printerName, BidiSplConstants.BIDI_ACCESS_USER);

            // send the command to the printer
            SendCommand(command, dataToWrite, iBidiSpl, iBidiRequest);

            string gPtSchema;
            int pNumType, BinDataCnt = 0;
            IntPtr BinDataBuf;

            iBidiRequest.GetOutputData(0, out gPtSchema, out pNumType, out BinDataBuf, out BinDataCnt);

            if (!string.IsNullOrEmpty(gPtSchema))
                Marshal.FreeHGlobal(Marshal.StringToHGlobalUni(gPtSchema));

            if (BinDataCnt != 0)
            {
                byte[] buf = new byte[BinDataCnt];
                System.Runtime.InteropServices.Marshal.Copy(BinDataBuf, buf, 0, BinDataCnt);
                retVal = BitConverter.ToInt32(buf, 0);
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(BinDataBuf);
            }

            // unbind printer from the bidi object.
            iBidiSpl.UnbindDevice();

            return retVal;
        }

        /// <summary>
        /// Decodes the reply the same way as SendVglCommandRecvAsInt, then treats any non-zero
        /// value as true. So 01 00 00 00 gives true, 00 00 00 00 gives false, and an empty reply
        /// gives null.
        /// </summary>
        private static bool? SendVglCommandRecvAsBool(string printerName, BidiCommand command, byte[] dataToWrite)
        {
            bool? retVal = null;

            IBidiSpl iBidiSpl = Activator.CreateInstance(_typeBidiSpl) as IBidiSpl;
            IBidiRequest iBidiRequest = Activator.CreateInstance(_typeBidiRequest) as IBidiRequest;

            // Bind printer object to bidi object
            iBidiSpl.BindDevice(printerName, BidiSplConstants.BIDI_ACCESS_USER);

            // send the command to the printer
            SendCommand(command, dataToWrite, iBidiSpl, iBidiRequest);

            string gPtSchema;
            int pNumType, BinDataCnt = 0;
            IntPtr BinDataBuf;

            iBidiRequest.GetOutputData(0, out gPtSchema, out pNumType, out BinDataBuf, out BinDataCnt);

            if (!string.IsNullOrEmpty(gPtSchema))
                Marshal.FreeHGlobal(Marshal.StringToHGlobalUni(gPtSchema));

            if (BinDataCnt != 0)
            {
                byte[] buf = new byte[BinDataCnt];
                System.Runtime.InteropServices.Marshal.Copy(BinDataBuf, buf, 0, BinDataCnt);
                int result = BitConverter.ToInt32(buf, 0);
                retVal = (result != 0);
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(BinDataBuf);
            }

            // unbind printer from the bidi object.
            iBidiSpl.UnbindDevice();

            return retVal;
        }

        /// <summary>
        /// Shared by all four senders: it sets the schema, attaches input bytes when given, and
        /// issues the verb that matches the command's Action. An Action other than Get or Set sends
        /// nothing.
        /// </summary>
        private static void SendCommand(BidiCommand command, byte[] dataToWrite, IBidiSpl iBidiSpl, IBidiRequest iBidiRequest)
        {
            iBidiRequest.SetSchema(command.SchemaName);
            // Stays zero when there is no input, and FreeCoTaskMem in the finally block ignores a
            // zero pointer.
            IntPtr hBuffPtr = IntPtr.Zero;
            if (dataToWrite != null && dataToWrite.Length != 0)
            {
                // The bytes are copied into COM task memory because the request takes a native
                // pointer. The copy lives until the finally block.
                hBuffPtr = Marshal.AllocCoTaskMem(dataToWrite.Length);
                Marshal.Copy(dataToWrite, 0, hBuffPtr, dataToWrite.Length);
                iBidiRequest.SetInputData(7, hBuffPtr, dataToWrite.Length);
            }
            try
            {
                if (command.Action == BidiAction.Get)
                {
                    iBidiSpl.SendRecv("Get", iBidiRequest);
                }
                else if (command.Action == BidiAction.Set)
                {
                    iBidiSpl.SendRecv("Set", iBidiRequest);
                }
            }
            catch (Exception exception)
            {
                // A NullReferenceException is swallowed, so the calling sender goes on to read
                // output as though the request had completed.
                if (exception is NullReferenceException)
                {
                }
                else
                {
                    // Other exceptions are rethrown with their stack intact. The exception is a
                    // COMException whose ErrorCode is 0x80070000, which is swallowed like the null
                    // reference case.
                    var e = exception as System.Runtime.InteropServices.COMException;
                    if (e == null)
                        throw;
                    if (e.ErrorCode != unchecked((int)0x80070000))
                        throw;
                }
            }
            finally
            {
                // The input buffer is no longer needed once SendRecv has returned.
                Marshal.FreeCoTaskMem(hBuffPtr);
            }
        }

        #endregion
    }
}

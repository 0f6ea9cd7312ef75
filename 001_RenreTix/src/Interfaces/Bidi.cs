/*
 * Declares the COM interfaces and constants for the Windows spooler's bidirectional (Bidi) printer
 * communication, plus a small managed command type. A caller creates the spooler object from
 * CLSID_BidiSpl and binds it to a device with one of the access levels. It then fills IBidiRequest
 * objects with a schema and input data and passes them to SendRecv, or groups them in an
 * IBidiRequestContainer for MultiSendRecv. Results are read back through GetResult and
 * GetOutputData, and the binding is released with UnbindDevice.
 */
using System;
using System.Runtime.InteropServices;

namespace RenreTix.Interfaces
{
    #region interface IBidiRequest

    [ComImport]
    [Guid("8F348BD7-4B47-4755-8A9D-0F422DF3DC89")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IBidiRequest
    {
        void SetSchema([In][MarshalAs(UnmanagedType.LPWStr)] string pszSchema);
        void SetInputData([In] int dwType, [In] IntPtr pPtr, [In] int uSize);
        int GetResult();
        void GetOutputData([In] uint dwIndex, [MarshalAs(UnmanagedType.LPWStr)] out string ppszSchema, out int pdwType, out IntPtr pPtr, out int uSize);
        void GetEnumCount(out uint pdwTotal);
    }

    #endregion

    #region interface IBidiSpl

    [ComImport]
    [Guid("D580DC0E-DE39-4649-BAA8-BF0B85A03A97")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IBidiSpl
    {
        void BindDevice([In][MarshalAs(UnmanagedType.LPWStr)] string pszDeviceName, [In] uint dwAccess);
        void UnbindDevice();
        void SendRecv([In][MarshalAs(UnmanagedType.LPWStr)] string pszAction, [In] IBidiRequest pRequest);
        void MultiSendRecv([In][MarshalAs(UnmanagedType.LPWStr)] string pszAction, [In] IBidiRequestContainer pRequestContainer);
    }

    #endregion

    #region interface IBidiRequestContainer
    [ComImport]
    [Guid("D752F6C0-94A8-4275-A77D-8F1D1A1121AE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IBidiRequestContainer
    {
        void AddRequest([In] IBidiRequest pRequest);
        void GetEnumObject([Out] out IEnumUnknown ppenum);
        void GetRequestCount([Out][MarshalAs(UnmanagedType.U4)] out uint puCount);
    }
    #endregion

    #region interface IEnumUnknown
    [ComImport]
    [Guid("00000100-0000-0000-c000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumUnknown
    {
        /// <summary>
        /// PreserveSig makes Next and Skip return the raw HRESULT instead of throwing. A caller can
        /// then tell S_OK (0) from S_FALSE (1), which signals that fewer than celt items were left,
        /// and stop the enumeration loop.
        /// </summary>
        [PreserveSig]
        int Next([In][MarshalAs(UnmanagedType.U4)] int celt, [MarshalAs(UnmanagedType.IUnknown)] out Object rgelt, [MarshalAs(UnmanagedType.U4)] out int pceltFetched);

        [PreserveSig]
        int Skip([In][MarshalAs(UnmanagedType.U4)] int celt);

        void Reset();

        void Clone(out IEnumUnknown ppenum);
    }

    #endregion

    #region class BidiSplConstants

    internal static class BidiSplConstants
    {
        /// <summary>
        /// These access levels are the dwAccess values passed to IBidiSpl.BindDevice.
        /// </summary>
        public const uint
            BIDI_ACCESS_ADMINISTRATOR = 1,
            BIDI_ACCESS_USER = 2;

        /// <summary>
        /// These strings are the pszAction argument of SendRecv and MultiSendRecv.
        /// </summary>
        public const string
            BIDI_ACTION_ENUM_SCHEMA = "EnumSchema",
            BIDI_ACTION_SET = "Set",
            BIDI_ACTION_GET = "Get";

        /// <summary>
        /// These class IDs identify the concrete COM objects that implement IBidiRequest, IBidiSpl
        /// and IBidiRequestContainer, for use when creating instances.
        /// </summary>
        public static Guid
            CLSID_BidiRequest = new Guid("B9162A23-45F9-47cc-80F5-FE0FE9B9E1A2"),
            CLSID_BidiSpl = new Guid("2A614240-A4C5-4c33-BD87-1BC709331639"),
            CLSID_BidiRequestContainer = new Guid("FC5B8A24-DB05-4a01-8388-22EDF6C2BBBA");

    }
    #endregion

}

namespace RenreTix
{
    internal enum BidiAction
    {
        Get,
        Set
    }

    /// <summary>
    /// A spooler Bidi request: the action to send and the schema it is sent for.
    /// </summary>
    internal class BidiCommand
    {
        public BidiAction Action { get; set; }
        public string SchemaName { get; set; }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

//
//  WindowsInstaller COM Interop definitions
//
//  Usage: This source file marshals the unmanageable COM based types 
//         (e.g. LCID, IDispatch, Variant) to manageable .NET types, such as int, object.
//
namespace WindowsInstaller
{
    // 
    // WindowsInstaller.Installer
    // 
    [ComImport]
    [Guid("000C1090-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [InterfaceType(2)]
    [CompilerGenerated]
    public interface Installer
    {
        /// <summary>
        /// InterfaceType 2 is IDispatch, so calls bind by DispId, not vtable order; the DispId
        /// values must match the automation type library.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Database OpenDatabase([In][MarshalAs(UnmanagedType.BStr)] string DatabasePath, [In][MarshalAs(UnmanagedType.Struct)] object OpenMode);
    }


    // 
    // WindowsInstaller.Database
    // 
    [ComImport]
    [Guid("000C109D-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [InterfaceType(2)]
    [CompilerGenerated]
    public interface Database
    {
        //Opens a view on the database and returns a new View object.
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        View OpenView([In][MarshalAs(UnmanagedType.BStr)] string Sql);
    }

    // 
    // WindowsInstaller.View
    // 
    [ComImport]
    [Guid("000C109C-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [InterfaceType(2)]
    [CompilerGenerated]
    public interface View
    {
        /// <summary>
        /// Params is optional and may be omitted for a query with no parameters.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Execute([In][Optional][MarshalAs(UnmanagedType.Interface)] Record Params);
        
        /// <summary>
        /// Returns null once no rows are left, which ends a fetch loop.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Record Fetch();
    }

    #region Definitions

    /// <summary>
    /// WindowsInstaller.Record
    /// </summary>
    [ComImport]
    [Guid("000C1093-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [InterfaceType(2)]
    [CompilerGenerated]
    public interface Record
    {
        /// <summary>
        /// DispId 0 makes FieldCount the default member.
        /// </summary>
        [DispId(0)]
        int FieldCount
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// IndexerName exposes the indexer as StringData so the COM property name matches.
        /// </summary>
        [IndexerName("StringData")]
        [DispId(1)]
        string this[[In] int Field]
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Values are the native open-mode constants and are passed boxed as OpenDatabase's OpenMode.
    /// </summary>
    [TypeIdentifier("000c1092-0000-0000-c000-000000000046", "WindowsInstaller.MsiOpenDatabaseMode")]
    [CompilerGenerated]
    public enum MsiOpenDatabaseMode
    {
        //Opens a database read-only, no persistent changes.
        msiOpenDatabaseModeReadOnly = 0,

        //Opens a database read/write in transaction mode.
        msiOpenDatabaseModeTransact = 1, 

        //Opens a database directly in read/write mode
        msiOpenDatabaseModeDirect = 2, 

        //Create a new database , transact mode read/write
        msiOpenDatabaseModeCreate = 3,

        //Create a new database , direct mode read/write 
        msiOpenDatabaseModeCreateDirect = 4, 

        //Open a database for patch creation
        msiOpenDatabaseModePatchFile = 32
    }

    #endregion
}

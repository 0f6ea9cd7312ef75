/*
 * Declares the COM interop types for Bonjour DNS-SD: an error-code enum, an option-flag enum and a
 * delegate for an operation-failed event that receives the failing service and its error. The
 * TypeIdentifier attributes let the runtime treat these local definitions as equivalent to the
 * same-named types in other assemblies that embed them.
 */
using System;
using System.Runtime.InteropServices;

namespace Bonjour
{
    /// <summary>
    /// Guid gives the COM identity. TypeIdentifier pairs a scope GUID with the full type name, and
    /// type equivalence matches on both.
    /// </summary>
    [Guid("3B0059E7-5297-4301-9AAB-1522F31EC8A7")]
    [TypeIdentifier("18fbed6d-f2b7-4ec8-a4a4-46282e635308", "Bonjour.DNSSDError")]
    public enum DNSSDError
    {
        /// <summary>
        /// Zero means success and every other member is negative, counting down from -65537. An int
        /// received from native code that matches no member still casts to DNSSDError without
        /// error.
        /// </summary>
        kDNSSDError_NoError = 0,
        kDNSSDError_Unknown = -65537,
        kDNSSDError_NoSuchName = -65538,
        kDNSSDError_NoMemory = -65539,
        kDNSSDError_BadParam = -65540,
        kDNSSDError_BadReference = -65541,
        kDNSSDError_BadState = -65542,
        kDNSSDError_BadFlags = -65543,
        kDNSSDError_Unsupported = -65544,
        kDNSSDError_NotInitialized = -65545,
        kDNSSDError_AlreadyRegistered = -65547,
        kDNSSDError_NameConflict = -65548,
        kDNSSDError_Invalid = -65549,
        kDNSSDError_Firewall = -65550,
        kDNSSDError_Incompatible = -65551,
        kDNSSDError_BadInterfaceIndex = -65552,
        kDNSSDError_Refused = -65553,
        kDNSSDError_NoSuchRecord = -65554,
        kDNSSDError_NoAuth = -65555,
        kDNSSDError_NoSuchKey = -65556,
        kDNSSDError_NATTraversal = -65557,
        kDNSSDError_DoubleNAT = -65558,
        kDNSSDError_BadTime = -65559,
        kDNSSDError_BadSig = -65560,
        kDNSSDError_BadKey = -65561,
        kDNSSDError_Transient = -65562,
        kDNSSDError_ServiceNotRunning = -65563,
        kDNSSDError_NATPortMappingUnsupported = -65564,
        kDNSSDError_NATPortMappingDisabled = -65565,
        kDNSSDError_NoRouter = -65566,
        kDNSSDError_PollingMode = -65567
    }

    /// <summary>
    /// Each member is a distinct power of two, so flags can be combined with bitwise OR. Without
    /// [Flags], ToString on a combination prints the number, not the names.
    /// </summary>
    [Guid("4085DD59-D0E1-4EFE-B6EE-DDBF7631B9C0")]
    [TypeIdentifier("18fbed6d-f2b7-4ec8-a4a4-46282e635308", "Bonjour.DNSSDFlags")]
    public enum DNSSDFlags
    {
        kDNSSDFlagsMoreComing = 1,
        kDNSSDFlagsDefault = 4,
        kDNSSDFlagsNoAutoRename = 8,
        kDNSSDFlagsShared = 16,
        kDNSSDFlagsUnique = 32,
        kDNSSDFlagsBrowseDomains = 64,
        kDNSSDFlagsRegistrationDomains = 128,
        kDNSSDFlagsLongLivedQuery = 256,
        kDNSSDFlagsAllowRemoteQuery = 512,
        kDNSSDFlagsForceMulticast = 1024,
        kDNSSDFlagsForce = 2048,
        kDNSSDFlagsReturnIntermediates = 4096,
        kDNSSDFlagsNonBrowsable = 8192
    }

    /// <summary>
    /// Both parameters are marshalled inward only. The service arrives as a COM interface pointer
    /// wrapped as DNSSDService.
    /// </summary>
    [TypeIdentifier("18fbed6d-f2b7-4ec8-a4a4-46282e635308", "Bonjour._IDNSSDEvents_OperationFailedEventHandler")]
    public delegate void _IDNSSDEvents_OperationFailedEventHandler([In, MarshalAs(UnmanagedType.Interface)] DNSSDService service, [In] DNSSDError error);
}

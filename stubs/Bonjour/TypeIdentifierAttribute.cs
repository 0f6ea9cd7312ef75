// Part of the stand-in for Apple's Bonjour DNS-SD COM interop. DNSSDError.cs is the copy of the
// interop's types that the compiler embeds into a caller, so its types carry
// System.Runtime.InteropServices.TypeIdentifier, and a compiler hides such embedded types from
// every other assembly. The interop's own types carry no such mark: this attribute of the same
// name, found first in namespace Bonjour, lets the file compile here unchanged as those types.
using System;

namespace Bonjour
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Delegate)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute(string scope, string identifier)
        {
        }
    }
}

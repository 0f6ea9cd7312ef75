/*
 * Supplies name-only, case-insensitive equality for PrinterNameWithContext to hash sets,
 * dictionaries and LINQ Distinct; the members are implemented explicitly, so they can be called
 * only through IEqualityComparer.
 */
using System;
using System.Collections.Generic;

namespace PrintEngine.Common
{
	public class PrinterNameWithContextComparer : IEqualityComparer<PrinterNameWithContext>
	{
		bool IEqualityComparer<PrinterNameWithContext>.Equals(PrinterNameWithContext x, PrinterNameWithContext y)
		{
			return string.Compare(x.PrinterName, y.PrinterName, true) == 0;
		}

		int IEqualityComparer<PrinterNameWithContext>.GetHashCode(PrinterNameWithContext x)
		{
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(x.PrinterName);
		}
	}
}

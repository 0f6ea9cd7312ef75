/*
 * Pairs a printer name with any context object and makes equality depend on the name alone,
 * ignoring case and the context.
 */
namespace PrintEngine.Common
{
   public class PrinterNameWithContext
   {
      public PrinterNameWithContext(string printerName, object context)
      {
         PrinterName = printerName;
         Context = context;
      }

      public string PrinterName { get; private set; }

      public object Context { get; private set; }

      public override bool Equals(object obj)
      {
         // Comparing with a string works only from this side: x.Equals(name) can be true while the
         // string's own Equals returns false for the same pair.
         if (obj is string)
         {
            return string.Compare(PrinterName, obj as string, ignoreCase: true) == 0;
         }

         if (!(obj is PrinterNameWithContext))
         {
            return false;
         }

         return string.Compare(PrinterName, (obj as PrinterNameWithContext).PrinterName, ignoreCase: true) == 0;
      }

      public override int GetHashCode()
      {
         // Case-insensitive hashing matches Equals, so "PRN1" and "prn1" hash alike.
         return System.StringComparer.CurrentCultureIgnoreCase.GetHashCode(PrinterName);
      }
   }
}

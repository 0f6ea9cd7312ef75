/*
 * Collects fixed values shared across the print engine: a cut-out border width, printer and print
 * processor IDs, printer display names, status tool paths, data file names and discovery method
 * keys. The PrintProcessors table maps each processor ID to an assembly-qualified type name in the
 * "Namespace.Type, Assembly" form that Type.GetType accepts, so a processor can be picked by ID
 * and loaded at run time.
 */
using System;
using System.Collections.Generic;

namespace PrintEngine.Common
{
   public static class Constants
   {
      /// <summary>
      /// The value is in inches and is read only through CutOutBorderSizeInInches; 0.0625 inch is
      /// 1/16 inch.
      /// </summary>
      private const double CutOutBorderSize = 0.0625;

      public static double CutOutBorderSizeInInches
      {
         get { return CutOutBorderSize; }
      }

      public static readonly Guid J5000PrinterID = new Guid("44ea438f-bb48-47cc-ab14-8d85e974e490");
      public static readonly Guid WraptorPrinterID = new Guid("a9e36ed9-cf7c-4d1f-9e92-abd13723ab15");
      public static readonly Guid WraptorA6500PrinterID = new Guid("d74fa216-a551-43c4-8709-9def428985ec");
      public static readonly Guid WraptorA7500PrinterID = new Guid("74a76372-7177-4003-990b-3d6a09c50ffe");
      public static readonly Guid I7100PrinterID = new Guid("6f8ba579-0cc2-4023-a88a-bd01a13fe10a");
      public static readonly Guid I5100PrinterID = new Guid("6e6c0dfb-8e98-4c2b-8b5e-409f1af57975");

      public static readonly string PR_PlusPrinterName = "Syranex PR Plus";
      public static readonly string PR_CS_PlusPrinterName = "Syranex PR CS+";

      public static readonly Guid WpfPrintProcessorID = new Guid("C3AD5F67-D0DC-46ca-82E8-8F13E18EE8E8");

      public static readonly Guid GdiPrintProcessorID = new Guid("0C780CC8-D45C-4360-939C-EBA84477FC64");

      public static readonly Guid Type1DirectPrintProcessorID = new Guid("c7d5bb52-83c7-4937-aa26-584d75a1ff7a");

      /// <summary>
      /// Nothing else references the inner Dictionary, so the table is fixed once the type is
      /// initialized; adding a processor means adding an ID field and an entry here.
      /// </summary>
      public static readonly ReadOnlyDictionary<Guid, string> PrintProcessors = new ReadOnlyDictionary<Guid, string>(
         new Dictionary<Guid, string>
         {
            { WpfPrintProcessorID, "PrintEngine.Printing.WpfPrintProcessor, PrintEngine.Printing" },
            { GdiPrintProcessorID, "PrintEngine.Printing.GdiPrintProcessor, PrintEngine.Printing" },
            { Type1DirectPrintProcessorID, "PrintEngine.Printing.Direct.Type1DirectPrintProcessor, PrintEngine.Printing.Direct" }
         });

      private const string StatusJ5000Exe = @"Syranex Corp\J5000\J5000Status.exe";
      /// <summary>
      /// Both paths are const concatenations resolved at compile time and differ only in the
      /// Program Files folder; on 64-bit Windows, 32-bit programs install under "Program Files
      /// (x86)".
      /// </summary>
      public const string StatusJ5000Path32 = @"C:\Program Files\" + StatusJ5000Exe;
      public const string StatusJ5000Path64 = @"C:\Program Files (x86)\" + StatusJ5000Exe;


      /// <summary>
      /// DiscoveryServiceMethodManager uses its own literals "PrinterData.xml" and "DIRECT_PRINT"
      /// instead of these constants, so renaming either value means changing both places.
      /// </summary>
      public const string PrinterDataXmlFile = "PrinterData.xml";
      public const string PrinterProvidersXmlFile = "PrinterProviders.xml";

      public const string PMD_WindowsDrivers = "WINDOWS_DRIVER";
      public const string PMD_DirectPrint = "DIRECT_PRINT";
   }
}

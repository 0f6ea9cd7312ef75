/*
 * Appends PrinterCommunicationError entries to a list, with a message chosen by the kind of
 * failure: connect, read, write or Bidi data. Each method formats its own resource template with
 * the reason as the first argument and stores the exception unchanged, null included. A null list
 * is ignored, so a caller that does not collect errors can pass null.
 */
using PrintEngine.Common.Properties;

using System;
using System.Collections.Generic;

namespace PrintEngine.Common
{
   public static class PrinterCommunicationErrorExtensions
   {
      public static void AddConnectError(this List<PrinterCommunicationError> printerCommunicationErrors,
                                         string reason, Exception exception = null)
      {
         if (printerCommunicationErrors == null)
         {
            return;
         }

         // If the template has no {0} placeholder, the reason is simply left out of the message;
         // extra format arguments do not cause an error.
         var message = string.Format(Resources.PrintEngineConnectExceptionError, reason);

         printerCommunicationErrors.Add(new PrinterCommunicationError(message, exception));
      }

      public static void AddReadError(this List<PrinterCommunicationError> printerCommunicationErrors, string reason,
                                      Exception exception = null)
      {
         if (printerCommunicationErrors == null)
         {
            return;
         }

         var message = string.Format(Resources.PrintEngineReadExceptionError, reason);

         printerCommunicationErrors.Add(new PrinterCommunicationError(message, exception));
      }

      public static void AddWriteError(this List<PrinterCommunicationError> printerCommunicationErrors,
                                       string reason, Exception exception = null)
      {
         if (printerCommunicationErrors == null)
         {
            return;
         }

         var message = string.Format(Resources.PrintEngineWriteExceptionError, reason);

         printerCommunicationErrors.Add(new PrinterCommunicationError(message, exception));
      }

      public static void AddBidiDataError(this List<PrinterCommunicationError> printerCommunicationErrors,
                                          string reason, Exception exception = null)
      {
         if (printerCommunicationErrors == null)
         {
            return;
         }

         var message = string.Format(Resources.PrintEngineBidiExceptionError, reason);

         printerCommunicationErrors.Add(new PrinterCommunicationError(message, exception));
      }
   }
}

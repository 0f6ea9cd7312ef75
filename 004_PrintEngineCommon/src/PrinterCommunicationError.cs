/*
 * Records one failed printer exchange as a message plus the optional exception behind it; neither
 * can change after construction.
 */
using System;

namespace PrintEngine.Common
{
   public class PrinterCommunicationError
   {
      public PrinterCommunicationError(string message, Exception exception = null)
      {
         Exception = exception;
         Message = message;
      }

      public string Message { get; private set; }

      public Exception Exception { get; private set; }
   }
}

/*
 * Offers shared tests that sort exceptions into groups, and guard methods that throw
 * ArgumentException, ArgumentNullException or InvalidOperationException when a value breaks a
 * rule. Each guard returns normally when the value passes and throws at its first failed check.
 */
using PrintEngine.Common.Properties;

using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.IO;

namespace PrintEngine.Common
{
   public static class ExceptionHelper
   {
      /// <summary>
      /// Marks parameters that the guard methods check for null; code analysis recognizes an
      /// attribute with this name and then treats the caller's argument as validated.
      /// </summary>
      [AttributeUsage(AttributeTargets.Parameter)]
      public sealed class ValidatedNotNullAttribute : Attribute
      {
      }

      public static bool IsFileSystemException(Exception exception)
      {
         return exception is IOException || exception is UnauthorizedAccessException;
      }

      public static bool IsCriticalException(Exception exception)
      {
         return IsVeryCriticalException(exception)
                || exception is SEHException
                || exception is SecurityException
                || exception is NullReferenceException;
      }

      public static bool IsVeryCriticalException(Exception exception)
      {
         return exception is StackOverflowException || exception is OutOfMemoryException ||
                exception is ThreadAbortException;
      }

      public static bool IsTypeConvertionException(Exception exception)
      {
         // The is-checks also match derived types, so ArgumentNullException and
         // ArgumentOutOfRangeException count as conversion failures here.
         return exception is InvalidCastException || exception is FormatException || exception is OverflowException || exception is ArgumentException;
      }

      public static void EnsureArgumentBelongsToSet<T>(T argValue, string argName, string message, params T[] set)
      {
         // Array.IndexOf compares with the element type's default equality, and an empty set
         // rejects every value.
         if (Array.IndexOf(set, argValue) < 0)
         {
            throw new ArgumentException(message, argName);
         }
      }

      public static void EnsureArgumentNotNull([ValidatedNotNull] object argValue, string argName)
      {
         if (argValue == null)
         {
            throw new ArgumentNullException(argName);
         }
      }

      public static void EnsureArgumentNotEmpty([ValidatedNotNull] string argValue, string argName, string message)
      {
         // Only the empty string fails: null passes, which is why EnsureArgumentNotNullOrEmpty
         // tests for null first, and whitespace-only strings pass too.
         if (argValue == string.Empty)
         {
            throw new ArgumentException(message, argName);
         }
      }

      public static void EnsureArgumentNotNullOrEmpty([ValidatedNotNull] string argValue, string argName, string whenEmptyMessage)
      {
         EnsureArgumentNotNull(argValue, argName);
         EnsureArgumentNotEmpty(argValue, argName, whenEmptyMessage);
      }

      public static void EnsureArgumentNotNullOrEmpty([ValidatedNotNull] string argValue, string argName)
      {
         EnsureArgumentNotNull(argValue, argName);
         EnsureArgumentNotEmpty(argValue, argName, Resources.Global_Error_StringIsEmpty);
      }

      [System.Diagnostics.DebuggerStepThrough]
      public static void EnsureNotNull(object value, string message, params object[] parameters)
      {

         if (value == null)
         {
            // The message is formatted only when parameters are given, so braces in it are
            // harmless without them; EnsureNotNull(null, "Printer {0} missing", "P1") throws with
            // "Printer P1 missing".
            throw new InvalidOperationException((parameters == null || parameters.Length == 0)
                                                   ? message
                                                   : string.Format(System.Globalization.CultureInfo.CurrentCulture, message, parameters));
         }
      }


      public static void EnsureArgumentNotLessZero(int argValue, string argName)
      {
         if (argValue < 0)
         {
            // Zero passes; only negative values throw.
            throw new ArgumentException("Argument is less than zero", argName);
         }
      }
   }
}

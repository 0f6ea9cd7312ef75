/*
 * Takes a one-time snapshot of the font families installed when the class is first used, and
 * answers whether a font name is among them. Fonts installed later are not seen for the life of
 * the process.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;

namespace PrintEngine.Common
{
   public static class FontsUtility
   {
      static FontsUtility()
      {
         _lockObj = new object();

         lock (_lockObj)
         {
            // The InstalledFontCollection is disposed right after its families are copied into the
            // read-only list.
            using (var fonts = new InstalledFontCollection())
            {
               _fontFamilies = new ReadOnlyCollection<FontFamily>(fonts.Families.ToList());
            }
         }
      }

      public static ReadOnlyCollection<FontFamily> Families
      {
         get
         {
            lock (_lockObj)
            {
               return _fontFamilies;
            }
         }
      }

      public static bool IsValid(string fontName)
      {
         lock (_lockObj)
         {
            if (string.IsNullOrEmpty(fontName) || string.IsNullOrWhiteSpace(fontName))
            {
               return false;
            }

            // The match is exact and case-sensitive on FontFamily.Name, so a lowercase spelling of
            // an installed family's name returns false.
            if (_fontFamilies != null && (_fontFamilies.Count > 0 && _fontFamilies.Any(f => f.Name == fontName)))
            {
               return true;
            }

            return false;
         }
      }

      private static readonly object _lockObj;
      private static readonly ReadOnlyCollection<FontFamily> _fontFamilies;
   }
}

/*
 * Translates colors through two fixed lookup tables, one forward and one back, by exact value
 * match. Map and MapBack each first ask CanMap or CanMapBack whether a table row has the color as
 * its key, then return that row's value. A color with no row comes back unchanged. The tables are
 * read-only static arrays, so the methods share no changing state and may be called in any order.
 */
using System;
using System.Linq;
using System.Windows.Media;

namespace PrintEngine.Common
{
    public static class SpotColorUtility
    {
        #region Fields
        /// <summary>
        /// Each _mapBack row pairs an opaque key with a value whose alpha is 0; for example,
        /// MapBack(FromArgb(255, 200, 31, 31)) yields FromArgb(0, 190, 16, 20). The last row sends
        /// opaque black to transparent black. Keys must stay distinct, because MapBack picks its
        /// row with Single, which throws when two rows match.
        /// </summary>
        private static readonly Tuple<Color, Color>[] _mapBack = new[]{
                                                                       Tuple.Create(Color.FromArgb(255, 200, 031, 031), Color.FromArgb(000, 190, 016, 020)),
                                                                       Tuple.Create(Color.FromArgb(255, 060, 132, 052), Color.FromArgb(000, 000, 128, 000)),
                                                                       Tuple.Create(Color.FromArgb(255, 027, 053, 143), Color.FromArgb(000, 000, 080, 131)),
                                                                       Tuple.Create(Color.FromArgb(255, 255, 000, 255), Color.FromArgb(000, 208, 068, 128)),
                                                                       Tuple.Create(Color.FromArgb(255, 255, 100, 000), Color.FromArgb(000, 255, 100, 000)),
                                                                       Tuple.Create(Color.FromArgb(255, 255, 205, 000), Color.FromArgb(000, 255, 205, 000)),
                                                                       Tuple.Create(Color.FromArgb(255,000,000,000),Color.FromArgb(000,000,000,000))
                                                                   };

        /// <summary>
        /// Every _map value is opaque. Several keys share their RGB with a partner that differs
        /// only in alpha 255 or 0, so both alphas land on the same color. Mapping and then mapping
        /// back need not restore the start: FromArgb(255, 159, 27, 41) maps to FromArgb(255, 200,
        /// 31, 31), and that maps back to FromArgb(0, 190, 16, 20).
        /// </summary>
        private static readonly Tuple<Color, Color>[] _map = new[]{
                                                                      Tuple.Create(Color.FromArgb(255, 190, 016, 020), Color.FromArgb(255, 200, 031, 031)),
                                                                      Tuple.Create(Color.FromArgb(000, 190, 016, 020), Color.FromArgb(255, 200, 031, 031)),
                                                                      Tuple.Create(Color.FromArgb(255, 159, 027, 041), Color.FromArgb(255, 200, 031, 031)),
                                                                      Tuple.Create(Color.FromArgb(000, 159, 027, 041), Color.FromArgb(255, 200, 031, 031)),
                                                                      Tuple.Create(Color.FromArgb(255, 000, 128, 000), Color.FromArgb(255, 060, 132, 052)),
                                                                      Tuple.Create(Color.FromArgb(000, 000, 128, 000), Color.FromArgb(255, 060, 132, 052)),
                                                                      Tuple.Create(Color.FromArgb(255, 000, 080, 131), Color.FromArgb(255, 027, 053, 143)),
                                                                      Tuple.Create(Color.FromArgb(000, 000, 080, 131), Color.FromArgb(255, 027, 053, 143)),
                                                                      Tuple.Create(Color.FromArgb(255, 208, 068, 128), Color.FromArgb(255, 255, 000, 255)),
                                                                      Tuple.Create(Color.FromArgb(000, 208, 068, 128), Color.FromArgb(255, 255, 000, 255)),
                                                                      Tuple.Create(Color.FromArgb(255, 193, 045, 119), Color.FromArgb(255, 255, 000, 255)),
                                                                      Tuple.Create(Color.FromArgb(000, 193, 045, 119), Color.FromArgb(255, 255, 000, 255)),
                                                                      Tuple.Create(Color.FromArgb(000, 255, 100, 000), Color.FromArgb(255, 255, 100, 000)),
                                                                      Tuple.Create(Color.FromArgb(000, 255, 205, 000), Color.FromArgb(255, 255, 205, 000))
                                                                  };
        #endregion

        #region Methods
        public static bool CanMap(Color src)
        {
            // Color.Equals compares by value, alpha included, so FromArgb(128, 190, 16, 20)
            // matches no row even though its RGB appears in the table.
            if (_map.Any(m => Color.Equals(m.Item1, src)))
            {
                return true;
            }
            return false;
        }

        public static bool CanMapBack(Color src)
        {
            if (_mapBack.Any(m => Color.Equals(m.Item1, src)))
            {
                return true;
            }
            return false;
        }

        public static Color Map(Color src)
        {
            if (CanMap(src))
            {
                // Single finds exactly one row here, because CanMap has already found a match and
                // the _map keys are distinct; the table is scanned twice per mapped color.
                return _map.Where(m => Color.Equals(m.Item1, src)).Single().Item2;
            }
            return src;
        }

        public static Color MapBack(Color src)
        {
            if (CanMapBack(src))
            {
                // Same two-pass lookup as Map, run against _mapBack, whose keys are likewise
                // unique.
                return _mapBack.Where(m => Color.Equals(m.Item1, src)).Single().Item2;
            }
            return src;
        }
        #endregion
    }
}

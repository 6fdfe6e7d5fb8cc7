/*
 * Pairs a sector with a language and compares those pairs by value, so they can serve as keys in
 * collections that take an IEqualityComparer.
 */
using System;
using System.Collections.Generic;

namespace SELVEVIA.Tools.LibUpdater
{
    public class SectorLocalized
    {
        public string Sector { get; set; }
        public string Lang { get; set; }

        public override string ToString()
        {
            return string.Format("Sector: {0}, Lang: {1}", Sector ?? string.Empty, Lang ?? string.Empty);
        }
    }

    /// <summary>
    /// Treats a null Sector or Lang as empty and compares the strings ordinally and
    /// case-sensitively.
    /// </summary>
    class SectorLocalizedComparer : IEqualityComparer<SectorLocalized>
    {
        public bool Equals(SectorLocalized x, SectorLocalized y)
        {
            if (object.ReferenceEquals(x, y)) return true;
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null)) return false;

            return (x.Sector ?? string.Empty).Equals(y.Sector ?? string.Empty) && (x.Lang ?? string.Empty).Equals(y.Lang ?? string.Empty);
        }

        public int GetHashCode(SectorLocalized s)
        {
            if (object.ReferenceEquals(s, null)) return 0;

            int s1 = s.Sector == null ? 0 : s.Sector.GetHashCode();
            int s2 = s.Lang == null ? 0 : s.Lang.GetHashCode();

            // XOR of both hashes, so two pairs whose Sector and Lang values are swapped get the
            // same hash.
            return s1 ^ s2;
        }
    }
}

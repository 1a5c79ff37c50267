/*
 * One result row of a stock recalculation. It has value equality on warehouse, key, ident and
 * error, so duplicate rows collapse in hash-based collections and Distinct.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockRecalcResponse : IEquatable<StockRecalcResponse>
    {
        public string Warehouse { get; set; }
        public string Ident { get; set; }
        public string AcKey { get; set; }
        public string Error { get; set; }
        public string AcSetOf { get; set; }
        public string AcType { get; set; }
        public string AcTypeOfDoc { get; set; }
        public string AcIsDoc { get; set; }
        public string AcIsInternalMovmnt { get; set; }

        public bool Equals(StockRecalcResponse other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Comparison is ordinal and case-sensitive, and two nulls match. AcSetOf, AcType,
            // AcTypeOfDoc, AcIsDoc and AcIsInternalMovmnt are ignored, so rows that differ only in
            // those fields count as equal.
            return string.Equals(Warehouse, other.Warehouse) &&
                   string.Equals(AcKey, other.AcKey) &&
                   string.Equals(Ident, other.Ident) &&
                   string.Equals(Error, other.Error);
        }

        public override int GetHashCode()
        {
            var val = AcKey?.GetHashCode() ?? 0;
            var warehouse = Warehouse?.GetHashCode() ?? 0;
            var ident = Ident?.GetHashCode() ?? 0;
            var error = Error?.GetHashCode() ?? 0;
            // Hashes exactly the four fields that Equals compares, with null counted as 0, so
            // equal rows always get equal hashes.
            return val ^ warehouse ^ ident ^ error;
        }
    }
}

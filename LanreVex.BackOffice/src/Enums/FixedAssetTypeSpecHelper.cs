/*
 * Defines fixed asset type specification choices, each a one-letter id with a localized label,
 * plus an extra choice with an empty id that stands for all types. Two properties return these
 * choices as lists, one with the extra choice and one without it.
 */
using LanreVex_Data.Localizations;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Enums
{
    public class FixedAssetTypeSpecHelper
    {
        /// <summary>
        /// The empty id separates this entry from the letter codes. Like the other labels, its
        /// label is read from Localizer.Loc once, when the class initialises.
        /// </summary>
        public static readonly FixedAssetTypeSpecData TypeSpecAll = new FixedAssetTypeSpecData(string.Empty, Localizer.Loc.FaTypeSpecsAll);
        public static readonly FixedAssetTypeSpecData TypeSpecW = new FixedAssetTypeSpecData("W", Localizer.Loc.FaTypeSpecW);
        public static readonly FixedAssetTypeSpecData TypeSpecC = new FixedAssetTypeSpecData("C", Localizer.Loc.FaTypeSpecC);
        public static readonly FixedAssetTypeSpecData TypeSpecD = new FixedAssetTypeSpecData("D", Localizer.Loc.FaTypeSpecD);
        public static readonly FixedAssetTypeSpecData TypeSpecL = new FixedAssetTypeSpecData("L", Localizer.Loc.FaTypeSpecL);
        public static readonly FixedAssetTypeSpecData TypeSpecS = new FixedAssetTypeSpecData("S", Localizer.Loc.FaTypeSpecS);
        public static readonly FixedAssetTypeSpecData TypeSpecB = new FixedAssetTypeSpecData("B", Localizer.Loc.FaTypeSpecB);
        public static readonly FixedAssetTypeSpecData TypeSpecT = new FixedAssetTypeSpecData("T", Localizer.Loc.FaTypeSpecT);

        /// <summary>
        /// Returns the seven letter choices in the order W, C, D, L, S, B, T. Each call gives a new
        /// list, but the items are the same shared instances.
        /// </summary>
        public static IEnumerable<FixedAssetTypeSpecData> Values => new List<FixedAssetTypeSpecData> { TypeSpecW, TypeSpecC, TypeSpecD, TypeSpecL, TypeSpecS, TypeSpecB, TypeSpecT };

        /// <summary>
        /// Uses the same order as Values with TypeSpecAll first, so it has eight entries.
        /// </summary>
        public static IEnumerable<FixedAssetTypeSpecData> ValuesAll => new List<FixedAssetTypeSpecData> { TypeSpecAll, TypeSpecW, TypeSpecC, TypeSpecD, TypeSpecL, TypeSpecS, TypeSpecB, TypeSpecT };
    }

    /// <summary>
    /// Id and Name can only be set through the constructor, so callers cannot alter the shared
    /// static entries.
    /// </summary>
    public class FixedAssetTypeSpecData
    {
        public FixedAssetTypeSpecData(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
    }
}

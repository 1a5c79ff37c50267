/*
 * Defines fixed-asset type specifications as static id/label pairs and exposes two ordered
 * sequences over them. Values yields the seven lettered entries. ValuesAll puts an extra entry
 * with an empty id first, for lists that need a choice covering every type. Both sequences return
 * the same static instances, so consumers can match by Id.
 */
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;

namespace LanreVex.WebApi.Enums
{
    public class FixedAssetTypeSpecHelper
    {
        /// <summary>
        /// The empty id is what marks this entry as the all-types choice, and it appears only in
        /// ValuesAll.
        /// </summary>
        public static readonly FixedAssetTypeSpecData TypeSpecAll = new FixedAssetTypeSpecData(string.Empty, Loc.FaTypeSpecsAll);
        public static readonly FixedAssetTypeSpecData TypeSpecW = new FixedAssetTypeSpecData("W", Loc.FaTypeSpecW);
        public static readonly FixedAssetTypeSpecData TypeSpecC = new FixedAssetTypeSpecData("C", Loc.FaTypeSpecC);
        public static readonly FixedAssetTypeSpecData TypeSpecD = new FixedAssetTypeSpecData("D", Loc.FaTypeSpecD);
        public static readonly FixedAssetTypeSpecData TypeSpecL = new FixedAssetTypeSpecData("L", Loc.FaTypeSpecL);
        public static readonly FixedAssetTypeSpecData TypeSpecS = new FixedAssetTypeSpecData("S", Loc.FaTypeSpecS);
        public static readonly FixedAssetTypeSpecData TypeSpecB = new FixedAssetTypeSpecData("B", Loc.FaTypeSpecB);
        public static readonly FixedAssetTypeSpecData TypeSpecT = new FixedAssetTypeSpecData("T", Loc.FaTypeSpecT);

        public static IEnumerable<FixedAssetTypeSpecData> Values
        {
            get
            {
                yield return TypeSpecW;
                yield return TypeSpecC;
                yield return TypeSpecD;
                yield return TypeSpecL;
                yield return TypeSpecS;
                yield return TypeSpecB;
                yield return TypeSpecT;
            }
        }

        /// <summary>
        /// Same order as Values with TypeSpecAll prepended. The two lists are spelled out
        /// separately, so adding or removing a lettered entry needs the same change in both.
        /// </summary>
        public static IEnumerable<FixedAssetTypeSpecData> ValuesAll
        {
            get
            {
                yield return TypeSpecAll;
                yield return TypeSpecW;
                yield return TypeSpecC;
                yield return TypeSpecD;
                yield return TypeSpecL;
                yield return TypeSpecS;
                yield return TypeSpecB;
                yield return TypeSpecT;
            }
        }
    }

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

/*
 * Fixed asset type codes; THeFaExtensions.GetVehicles filters on the "V" and "O" values as
 * literals.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class FixedAssetType
    {
        public const string FixedAsset = "O";

        public const string Vehicle = "V";

        public const string WorkingDevice = "W";
    }
}

/*
 * Fixed asset kind codes; THeFaExtensions matches O and V as literals when it filters vehicles.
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

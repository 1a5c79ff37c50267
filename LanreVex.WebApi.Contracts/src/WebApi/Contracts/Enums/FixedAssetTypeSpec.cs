/*
 * Single-letter type specification codes for fixed assets; each constant is named after the letter
 * it holds.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class FixedAssetTypeSpec
    {
        public const string TypeSpecW = "W";
        public const string TypeSpecC = "C";
        public const string TypeSpecD = "D";
        public const string TypeSpecL = "L";
        public const string TypeSpecS = "S";
        public const string TypeSpecB = "B";
        public const string TypeSpecT = "T";
    }
}

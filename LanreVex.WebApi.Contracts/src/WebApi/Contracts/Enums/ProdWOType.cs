/*
 * Defines three one-letter string codes as constants; other assemblies copy these values in at
 * compile time, so changing one requires rebuilding them.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class ProdWOType
    {
        public const string ProdWoTypeSE = "S";
        public const string ProdWoTypeMF = "M";
        public const string ProdWoTypeAll = "X";
    }
}

/*
 * Production type codes, each value equal to its constant's name.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class ProductionType
    {
        public const string SE = "SE";
        public const string MF = "MF";
        public const string SVC = "SVC";
    }
}

/*
 * Holds one-letter codes for buying, selling and middle exchange-rate types.
 */
namespace LanreVex.WebApi.Enums
{
    public class FXRateType
    {
        public const string Buying = "B"; // Accounts types in T_FXR_Y
        public const string Selling = "S";
        public const string Middle = "M";
    }
}

/*
 * Two delivery type codes, plus a ToString helper that maps SE and TE to upper-case words. Any
 * other value, including null, yields an empty string.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class WorkPlaceCashDeliveryType
    {
        public const string Service = "SE";
        public const string TechicalError = "TE";

        public static string ToString(string data)
        {
            switch (data)
            {
                case Service:
                    return "SERVICE";
                case TechicalError:
                    return "TECHNICALERROR";
                default:
                    return string.Empty;
            }
        }
    }
}

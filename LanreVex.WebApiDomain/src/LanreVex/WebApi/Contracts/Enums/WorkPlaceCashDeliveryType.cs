/*
 * Two cash delivery type codes and a converter that turns each into an upper-case word; any other
 * input, null included, yields an empty string.
 */
namespace LanreVex.WebApi.Contracts.Enums;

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

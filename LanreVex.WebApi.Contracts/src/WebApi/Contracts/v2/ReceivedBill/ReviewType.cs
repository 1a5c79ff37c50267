/*
 * String constants naming the two review types, Summary and Detailed.
 */
namespace LanreVex.WebApi.Contracts.v2.ReceivedBill;

public class ReviewType
{
    public const string Summary = "Summary";
    public const string Detailed = "Detailed";
}

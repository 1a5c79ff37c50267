/*
 * Two travel order version identifiers stored as six-digit strings.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class TravelOrderVersion
{
    public const string DefaultVersion = "191001";
    public const string BAMKVersion = "202011";
}

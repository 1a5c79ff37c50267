/*
 * Travel order version identifiers, each held as a six-digit string.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class TravelOrderVersion
    {
        public const string DefaultVersion = "191001";
        public const string BAMKVersion = "202011";
    }
}

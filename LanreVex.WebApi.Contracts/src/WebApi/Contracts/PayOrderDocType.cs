/*
 * Holds a single document type code as a const, which C# builds into each caller.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PayOrderDocType
    {
        public const string InCountry = "LI00";
    }
}

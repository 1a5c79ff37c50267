/*
 * One-letter codes for initial and withdraw cash operations.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class WorkPlaceCashOperationType
    {
        public const string Initial = "I";
        public const string Withdraw = "W";
    }
}

/*
 * Two string constants for due type codes; the class has no instance members.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public sealed class DebtStructureDueType
    {
        public const string ByDocument = "ByDoc";
        public const string ByPayment = "ByPayment";
    }
}

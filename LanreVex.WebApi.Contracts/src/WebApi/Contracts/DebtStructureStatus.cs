/*
 * Overdue and not yet overdue status codes, each a single digit string.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class DebtStructureStatus
    {
        public const string Overdue = "0";
        public const string NotYetOverdue = "1";
    }
}

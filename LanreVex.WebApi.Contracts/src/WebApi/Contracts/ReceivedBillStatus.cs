/*
 * Holds the Confirmed and Unconfirmed status codes as string constants in a sealed class.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
   public sealed class ReceivedBillStatus
    {
        public const string Confirmed = "P";
        public const string Unconfirmed = "N";
    }
}

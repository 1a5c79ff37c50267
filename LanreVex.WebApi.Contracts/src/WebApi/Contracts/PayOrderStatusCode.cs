/*
 * Pay order status codes as string constants.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public sealed class PayOrderStatusCode
    {
        public const string Unsigned = "U";
        public const string InProgress = "Z";
        public const string OnPayment = "P";
        public const string Sent = "O";
        public const string Realized = "R";
        public const string Errors = "ERR";

        /// <summary>
        /// Builds a new list on every read and leaves out Errors, so it returns five codes, with
        /// InProgress first.
        /// </summary>
        public static IEnumerable<string> AllStatuses => new List<string>
        {
            InProgress,
            Unsigned,
            OnPayment,
            Sent,
            Realized
        };
    }
}

/*
 * User lookup row with id, worker code and an optional task end date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class UserLookupItems
    {
        public int UserId { get; set; }
        public string Worker { get; set; }
        public DateTime? TaskEndDate { get; set; }
    }
}

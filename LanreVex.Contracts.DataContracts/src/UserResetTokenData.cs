/*
 * Reset token record that ties a site and a user to a timestamp and an email.
 */
using System;

namespace LanreVex.Contracts.DataContracts
{
    public class UserResetTokenData
    {
        public int SiteId { get; set; }

        public int UserId { get; set; }

        public DateTime Timestamp { get; set; }

        public string? Email { get; set; }
    }
}

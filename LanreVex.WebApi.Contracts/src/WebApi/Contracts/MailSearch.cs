/*
 * Holds two mailbox records. PaMailboxLogin stores one login's credentials and the user it belongs
 * to. PaMailbox describes a mailbox and points to a login through LoginsQid and to a
 * classification through ClassificationQid, each with a display name stored beside it.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaMailboxLogin
    {
        public int AnQid { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AcUserId { get; set; }
        public int? AnUserId { get; set; }
    }

    public class PaMailbox
    {
        public int AnQid { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }
        public int? Direction { get; set; }
        public DateTime? TimeIns { get; set; }
        public int? UserIns { get; set; }
        public DateTime? TimeChg { get; set; }
        public int? UserChg { get; set; }
        /// <summary>
        /// This Guid is non-nullable, so when unset it stays Guid.Empty, unlike the string AcGUID
        /// in ImportMailboxData.
        /// </summary>
        public Guid Guid { get; set; }
        public string Icon { get; set; }
        public int? ClassificationQid { get; set; }
        public string ClassificationName { get; set; }
        public int? LoginsQid { get; set; }
        public string LoginName { get; set; }
        public string Identify { get; set; }
    }
}

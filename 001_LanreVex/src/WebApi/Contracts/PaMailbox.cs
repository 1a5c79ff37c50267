/*
 * Describes one mailbox record: name, subject, type, direction and audit fields, plus the linked
 * classification and login, each kept as a nullable id together with its name. Null ids let a
 * mailbox exist without a classification or a login.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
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
        public Guid Guid { get; set; }
        public string Icon { get; set; }
        public int? ClassificationQid { get; set; }
        public string ClassificationName { get; set; }
        public int? LoginsQid { get; set; }
        public string LoginName { get; set; }
        public string Identify { get; set; }

    }


}

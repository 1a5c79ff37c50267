/*
 * Stores a user template row: form and template name, owner id, Active and PublicUse kept as
 * strings rather than booleans, description, shortcut, document type, default, dashboard, graph
 * and value text, nullable audit stamps and an integer id.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class UserTemplateData
    {
        public string AcFormName { get; set; }

        public string AcName { get; set; }

        public int AnUserId { get; set; }

        public string AcActive { get; set; }

        public string AcDescr { get; set; }

        public string AcKeyShortCut { get; set; }

        public string AcPublicUse { get; set; }

        public string AcDocType { get; set; }

        public string AcDlDefault { get; set; }

        public int? AnUserChg { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public string AcDashBoard { get; set; }

        public string AcGraph { get; set; }

        public string AcValue { get; set; }

        public int AnQid { get; set; }
    }
}

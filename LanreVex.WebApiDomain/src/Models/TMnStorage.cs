/*
 * Describes a storage entry with name, URL, Guid, description and audit stamps. AnLoginsQid is
 * nullable, so an entry may have no login, and no navigation property is declared for it.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class TMnStorage
    {
        public int AnQid { get; set; }

        public string AcName { get; set; }

        public string AcUrl { get; set; }

        public Guid AcGuid { get; set; }

        public int? AnLoginsQid { get; set; }

        public string AcIdentify { get; set; }

        public String AcDescription { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }
    }
}

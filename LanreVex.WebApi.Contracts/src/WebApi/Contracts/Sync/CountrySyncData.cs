/*
 * Country record exchanged during sync. The change and insert timestamps are nullable, so a record
 * may lack them, and each timestamp is paired with a user identifier string.
 */
using LanreVex.WebApi.Contracts.Const;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Sync
{
    public class CountrySyncData
    {
        public string AcCountryUId { get; set; }
        public string AcCountry { get; set; }
        public string AcCountryCode { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcUserChgUId { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcUserInsUId { get; set; }
    }
}

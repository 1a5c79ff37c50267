/*
 * One country row for syncing, keyed by a string UId, with nullable insert and change times and
 * the user UIds stored beside them.
 */
using System;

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

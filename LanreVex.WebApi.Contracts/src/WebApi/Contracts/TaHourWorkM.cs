/*
 * Header of a work-hours definition together with its item rows, plus a short form for lists.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TaHourWorkM
    {
        public string AcCode { get; set; }
        public int AnQid { get; set; }
        public string ShiftType { get; set; }
        public string EtBefore { get; set; }
        public string EtAfter { get; set; }
        public DateTime AdTimeIns { get; set; }
        public DateTime AdTimeChg { get; set; }
        public string AcEtTypeBef { get; set; }
        public string AcEtTypeAft { get; set; }
        /// <summary>
        /// Null unless it is set; nothing here creates an empty sequence.
        /// </summary>
        public IEnumerable<TaHourWork> Items { get; set; }
    }

    /// <summary>
    /// Keeps only the code, id, shift type and the before and after event types of TaHourWorkM,
    /// without timestamps, event type codes or items.
    /// </summary>
    public class TaHourWorkMShort
    {
        public string AcCode { get; set; }
        public int AnQid { get; set; }
        public string ShiftType { get; set; }
        public string EtBefore { get; set; }
        public string EtAfter { get; set; }
    }
}

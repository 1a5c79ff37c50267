/*
 * A serial number entry for an item identified by AcKey, AnNo and WoexItemQid, with type, serial,
 * ident, package, quantities and a due date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int WoexItemQid { get; set; }
        public string Type { get; set; }
        public string SNWOType { get; set; }
        public string SerialNo { get; set; }
        public string Ident { get; set; }
        public string Package { get; set; }
        public decimal Qty { get; set; }
        public decimal? PackQty { get; set; }
        /// <summary>
        /// Non-nullable and defaults to DateTime.MinValue; PaWoExSerialNo instead treats 1900-01-01
        /// as empty. Qid here is nullable.
        /// </summary>
        public DateTime DateDue { get; set; }
        public int? Qid { get; set; }
        public int MultiIssueId { get; set; }
    }
}

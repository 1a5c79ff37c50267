/*
 * A serial number entry that also exposes a display string for its due date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Type { get; set; }
        public string SNWOType { get; set; }
        public string SerialNo { get; set; }
        public string Ident { get; set; }
        public string Package { get; set; }
        public decimal Qty { get; set; }
        public decimal? PackQty { get; set; }
        public DateTime DateDue { get; set; }
        /// <summary>
        /// Returns an empty string only when DateDue equals 1900-01-01 at midnight; otherwise it
        /// formats dd.MM.yyyy with literal dots. An unset DateDue (DateTime.MinValue) does not
        /// match and prints 01.01.0001.
        /// </summary>
        public string DateDueStr => DateDue != new DateTime(1900, 1, 1) ? DateDue.ToString("dd.MM.yyyy") : string.Empty;
        public int Qid { get; set; }
        public int MultiRecID { get; set; }
    }
}

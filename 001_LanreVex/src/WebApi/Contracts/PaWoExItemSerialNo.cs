/*
 * Serial number entry for a PaWoEx item, with Qid and MultiIssueId as integer identifiers.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Type { get; set; }
        public string SNWOType { get; set; }
        public string SerialNo { get; set; }
        public string Ident { get; set; }
        public string Package { get; set; }
        public decimal Qty { get; set; }
        /// <summary>
        /// PackQty is nullable while DateDue is not, so an unset DateDue reads as
        /// DateTime.MinValue.
        /// </summary>
        public decimal? PackQty { get; set; }
		public DateTime DateDue { get; set; }
		public int Qid { get; set; }
		public int MultiIssueId { get; set; }
	}
}

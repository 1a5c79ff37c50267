/*
 * Serial number entry shaped like PaWoExItemSerialNo but with MultiRecID in place of MultiIssueId.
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
		/// <summary>
		/// DateDue is a non-nullable DateTime, so an unset value defaults to DateTime.MinValue;
		/// PackQty may be null.
		/// </summary>
		public DateTime DateDue { get; set; }
		public int Qid { get; set; }
		public int MultiRecID { get; set; }
	}
}

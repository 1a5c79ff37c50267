/*
 * Two records keyed by CostDrv. PaCostDrvTmSubject ties a subject to an address and an optional
 * cost share, and PaCostDrvTm holds case details such as court, dispute value and judge.
 */
using System.Net.NetworkInformation;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class PaCostDrvTmSubject
    {
        public int Id { get; set; }
        public string CostDrv { get; set; }
        public string Subject { get; set; }
        public string SubjType { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Nullable decimal, with no range enforced here.
        /// </summary>
        public decimal? ShareOfCosts { get; set; }
    }

	public class PaCostDrvTm
	{
		public int Id { get; set; }
		public string CostDrv { get; set; }
		public string RefNum { get; set; }
		public string Court { get; set; }
		public int? CourtId { get; set; }
		public string Currency { get; set; }
		public decimal? DisputeValue { get; set; }
		public string DocType { get; set; }
		public string ServiceItem { get; set; }
		/// <summary>
		/// The explicit false matches the bool default.
		/// </summary>
		public bool BillingFee { get; set; } = false;
		public string ExternalId { get; set; }
		public string CaseJudge { get; set; }
		public int? CourtNo { get; set; }
		public string TypeOfLaw { get; set; }
	}
}

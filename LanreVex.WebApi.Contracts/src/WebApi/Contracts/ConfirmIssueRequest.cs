/*
 * Data holder for confirming an issue, with one derived value: EndTime comes from BeginTime and
 * Time.
 */
using System;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class ConfirmIssueRequest
    {
        public string AcKey { get; set; }

        public string Ident { get; set; }

        public int AnNo { get; set; }

        public string ProdType { get; set; }

        public PaWoEx WoEx { get; set; }

        public string SerialNo { get; set; }

        public Decimal Qty { get; set; }

        public Decimal WasteQty { get; set; }

        public string BillableWarehouse { get; set; }

        public string NonChargeableWarehouse { get; set; }

        public DateTime Date { get; set; }

        public DateTime BeginTime { get; set; }

        /// <summary>
        /// Always computed as BeginTime plus Time hours, so 08:00 with Time 1.5 gives 09:30. The
        /// empty setter throws away any assigned value, so an incoming EndTime has no effect.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return BeginTime.AddHours(Time);
            }
            set { }
        }

        /// <summary>
        /// Length in hours, and fractions are allowed. EndTime is computed from it.
        /// </summary>
        public double Time { get; set; }

        public string Worker { get; set; }

        public string Note { get; set; }

        public bool Finished { get; set; }

        public string WOPositionsJSON { get; set; }

    }
}

/*
 * Records one work entry against a resource: worker, quantities, times and links. Time is a number
 * of hours, and TimeHour, TimeMin, TimeSec and EndTime are derived from it on each read. Their
 * empty setters drop any assigned value, so only Time and BeginTime drive them.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemWork
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Worker { get; set; }
        public string Ident { get; set; }
        public string ResursID { get; set; }
        public string Descr { get; set; }
        public decimal Qty { get; set; }
        public decimal PlanQty { get; set; }
        public decimal RepairQty { get; set; }

        public double Time { get; set; }

        /// <summary>
        /// Adds Time hours to today's midnight and reads the clock parts. For example, Time 1.75
        /// gives hour 1, minute 45, second 0. A Time of 24 or more rolls into the next day, so the
        /// hour stays within 0 to 23.
        /// </summary>
        public int TimeHour { get { return GetDuration(Time).Hour; } set { } }
        public int TimeMin { get { return GetDuration(Time).Minute; } set { } }
        public int TimeSec { get { return GetDuration(Time).Second; } set { } }
        public DateTime Date { get; set; }
        public int Variant { get; set; }
        public decimal WastePcs { get; set; }
        public decimal ScrapPcs { get; set; }
        public decimal HoldUp { get; set; }
        public string HoldUpType { get; set; }
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// BeginTime plus Time hours: BeginTime 08:00 and Time 2.5 give 10:30.
        /// </summary>
        public DateTime EndTime { get { return BeginTime.AddHours(Time); } set { } }
        public string ET { get; set; }
        public string WorkTimeType { get; set; }
        public decimal RatifyPcs { get; set; }
        public int SubNo { get; set; }
        public string Note { get; set; }
        public string ParentWorker { get; set; }
        public decimal Tn { get; set; }
        public decimal Tpf { get; set; }
        public decimal Price { get; set; }
        public string LnkKey { get; set; }
        public int LnkNo { get; set; }
        public int QId { get; set; }
        public int ResourceQId { get; set; }
        public string ProdType { get; set; }
        public string Finished { get; set; }
        public string ConfirmReceive { get; set; }
        
        /// <summary>
        /// Today's date serves only as an anchor; callers read just the hour, minute and second of
        /// the result.
        /// </summary>
        private DateTime GetDuration(double Time)
        {
            DateTime dtBase = DateTime.Today;
            TimeSpan HG = TimeSpan.FromHours(Time);
            return dtBase + HG;
        }
    }
}

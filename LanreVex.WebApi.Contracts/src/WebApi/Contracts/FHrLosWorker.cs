/*
 * Holds a fixed set of string fields for one worker, each named by a four-letter code.
 */
namespace LanreVex.WebApi.Contracts
{
    public class FHrLosWorker
    {
        /// <summary>
        /// Every field is a string with no default, so each stays null until assigned; the codes
        /// are used exactly as they stand.
        /// </summary>
        public string BDIP { get; set; }
        public string BDVP { get; set; }
        public string BKZD { get; set; }
        public string BOZD { get; set; }
        public string BDDS { get; set; }
        public string DDIP { get; set; }
        public string DDVP { get; set; }
        public string DDSP { get; set; }
        public string DDDD { get; set; }
        public string KDZD { get; set; }
        public string ODZD { get; set; }
        public string ZDDS { get; set; }
        /// <summary>
        /// DDZD also appears as a string on VacationDetails.
        /// </summary>
        public string DDZD { get; set; }
        public string DDJD { get; set; }
        public string ZVVP { get; set; }
        public string DDSD { get; set; }
        public string DDHD { get; set; }
        public string DDPD { get; set; }
        public string SVDD { get; set; }
        public string BZVP { get; set; }
        public string DVPP { get; set; }
        public string BVPP { get; set; }
        public string DDGE { get; set; }
    }
}

/*
 * Result of an advance payment confirmation: the Min and Max keys, a formatted list, error fields,
 * data for each connection, and LPFR fields at the top level.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaAdvancePaymentConfirmationResponse
    {
        public string MinAcKey { get; set; }

        public string MaxAcKey { get; set; }

        public string FormattedList { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Each entry repeats the LPFR, Success and FiscError fields, so results can be read for
        /// each connection as well as overall.
        /// </summary>
        public List<PaConnectionData> AdvancePaymentConnections { get; set; }

        public bool LPFR { get; set; }

        public string LPFRJson { get; set; }

        public string LPFRServer { get; set; }

        public string LPFRCheckServer { get; set; }

        public bool Success { get; set; }

        public string FiscError { get; set; }
    }
}

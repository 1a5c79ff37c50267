using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// RequestType picks which requests are listed. AbsenceTypes narrows the result further, and
    /// DateFormat is passed as a string.
    /// </summary>
    public class CalendarApproveRequest : PagedRequest
    {
        /// <summary>
        /// Tip zahtevkov.
        /// EntryAbsence - prošnje za odsotnost (skupaj z delom in logiko od doma).
        /// Sicknes - prošnje za bolniško
        /// </summary>
        public string RequestType { get; set; }
        public List<string> AbsenceTypes { get; set; }
        public string DateFormat { get; set; }
    }
}

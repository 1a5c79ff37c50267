using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents filters for case list 
    /// </summary>
    public class CaseListRequest : PagedRequest
    {
        /// <summary>
        /// Customer filter 
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// Opposite party filter 
        /// </summary>
        public string OppositeParty { get; set; }

        /// <summary>
        /// Representative filter 
        /// </summary>
        public string Representative { get; set; }

        /// <summary>
        /// Date Open filter 
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date Closed filter 
        /// </summary>
        public DateTime? DateTo { get; set; }
    }
}

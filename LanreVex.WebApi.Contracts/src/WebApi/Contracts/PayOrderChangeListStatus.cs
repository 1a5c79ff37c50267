using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to change the status of pay order documents.
    /// </summary>
    public class PayOrderChangeListStatus
    {
        /// <summary>
        /// Gets or sets the pay order document keys.
        /// </summary>
        public IEnumerable<string> AcKeys { get; set; }

        /// <summary>
        /// Gets or sets the next status to apply.
        /// </summary>
        public string NextStatus { get; set; }
    }
}

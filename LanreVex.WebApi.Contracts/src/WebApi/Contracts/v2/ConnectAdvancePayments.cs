using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    /// <summary>
    /// An invoice and the advance payments (document keys) to be connected to it.
    /// </summary>
    public class ConnectAdvancePayments
    {
        public string InvoiceAcKey { get; set; }
        public List<string> AdvancePayments { get; set; }
    }
}

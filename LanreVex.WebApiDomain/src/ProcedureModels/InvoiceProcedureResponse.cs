/*
 * Holds five settable strings, AcKey through Protocol, and each stays null until it is assigned.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class InvoiceProcedureResponse
    {

        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string Status { get; set; }
        public string Error { get; set; }
        public string Protocol { get; set; }
    }
}

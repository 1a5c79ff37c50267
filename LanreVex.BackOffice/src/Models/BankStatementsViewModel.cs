/*
 * Wraps a bank statement import response together with its ISO SEPA XML file.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class BankStatementsViewModel
    {
        public ImportBankStatementResponseModel ImportResponse { get; set; }
        public IsoSepaXmlFile IsoSepa { get; set; }
    }
}

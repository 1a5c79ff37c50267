/*
 * Imports bank statement XML by loading a stored SQL script resource, running it with the raw XML
 * string as its only parameter, and returning the first result row as the import header, or null
 * when the script returns no rows.
 */
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class BankStatementManager : BaseManager<THePayOrder>, IBankStatementManager
    {
        public BankStatementManager(PantheonDbContext context) : base(context)
        {
        }

        public PayOrdImpHeaderResult ImportData(string xmlStringData)
        {
            var spQuery = SqlResourceHelper.GetResourceContent("BankStatements.ImportIsoSepaXml");

            return SpCall.WithContext(Context).WithSql(spQuery)
                            .WithParameter("XmlData", xmlStringData)
                            .Execute<PayOrdImpHeaderResult>().FirstOrDefault();
        }
    }
}

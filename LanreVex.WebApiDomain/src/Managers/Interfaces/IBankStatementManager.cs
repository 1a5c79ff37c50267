/*
 * Imports bank statement data given as an XML string.
 */
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IBankStatementManager
	{
		PayOrdImpHeaderResult ImportData(string xmlStringData);
	}
}

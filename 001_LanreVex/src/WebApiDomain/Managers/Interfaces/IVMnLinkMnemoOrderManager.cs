/*
 * Declares retrieval of a single linked order record by its link key.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVMnLinkMnemoOrderManager
	{
		VMnLinkMnemoOrder GetByAcLnkKey(string acKey);
	}
}

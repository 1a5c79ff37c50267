/*
 * Declares one method returning lookup items as generic lookup responses.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHrSetSlryEtManager
	{
		IEnumerable<LookupItemResponse> GetLookups();
	}
}

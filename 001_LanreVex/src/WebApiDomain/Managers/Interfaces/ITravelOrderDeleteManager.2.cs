/*
 * Declares one check that reports whether a travel order, given by key, can be deleted.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface ITravelOrderDeleteManager
	{
		TravelOrderDeleteResponse CheckDeleteStatus(string acKey);
	}
}

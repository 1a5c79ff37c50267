/*
 * Declares retrieval of a single move-out record by its string id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeMoveOutManager
	{
		VHeMoveOut GetById(string id);
	}
}

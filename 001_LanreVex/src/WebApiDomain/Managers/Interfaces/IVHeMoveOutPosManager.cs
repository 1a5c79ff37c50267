/*
 * Declares retrieval of a single move-out position record by string id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeMoveOutPosManager
	{
		VHeMoveOutPos GetById(string id);
	}
}

/*
 * Contract for reading THeLinkPayFgnTransMove records that share one link key.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeLinkPayFgnTransMoveManager
{
    IEnumerable<THeLinkPayFgnTransMove> GetByLnkKey(string aclnkkey);
}

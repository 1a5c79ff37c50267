/*
 * Declares one lookup returning every THeLinkPayFgnTransMove tied to a given aclnkkey.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeLinkPayFgnTransMoveManager
    {
        IEnumerable<THeLinkPayFgnTransMove> GetByLnkKey(
            string aclnkkey
            );
    }
}

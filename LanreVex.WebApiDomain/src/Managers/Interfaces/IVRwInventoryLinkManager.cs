/*
 * Reads VRwInventoryLink records as a query built from a PaMoveListRequest or as one record by
 * string id. It also declares a delete that takes a request and a user id and returns a string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVRwInventoryLinkManager
    {
        IQueryable<VRwInventoryLink> Get(PaMoveListRequest data);
        VRwInventoryLink GetById(string id);
        string InventoryDelete(InventoryDeleteRequest data, int userId);
    }
}

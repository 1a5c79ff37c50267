/*
 * Reads VRwInventoryLink data either as a query shaped by a PaMoveListRequest or as one record by
 * id. It also deletes through an InventoryDeleteRequest for a userId and returns a string result.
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

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Links between orders and documents.
    /// </summary>
    public interface ITMnLinkMnemoOrderManager
    {
        IQueryable<TMnLinkMnemoOrder> Get();
        void DeleteLink(int orderQid, int docQid);
        void SetDeleteLink(int orderQid, int docQid);
    }
}

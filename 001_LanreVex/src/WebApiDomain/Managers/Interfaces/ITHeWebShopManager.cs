/*
 * Contract listing a subject's ECommerceWebShop models, saving one as a THeWebShop entity under a
 * user id, and deleting by AnQid.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeWebShopManager
    {
        IEnumerable<ECommerceWebShop> Get(string subjectId);
        THeWebShop Save(ECommerceWebShop param, int userId);
        void Delete(int anQid);
    }
}

/*
 * Contract for a subject's web shop entries: list as ECommerceWebShop, save one with a user id and
 * get a THeWebShop back, and delete by anQid.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeWebShopManager
{
    IEnumerable<ECommerceWebShop> Get(string subjectId);
    THeWebShop Save(ECommerceWebShop param, int userId);
    void Delete(int anQid);
}

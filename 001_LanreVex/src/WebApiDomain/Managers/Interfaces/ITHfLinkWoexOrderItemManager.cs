/*
 * Contract fetching one THfLinkWoexOrderItem by link key and an optional AnNo.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHfLinkWoexOrderItemManager
    {
        THfLinkWoexOrderItem GetByAcLnkKeyAndAnNo(string acKey, int? anNo);
    }
}

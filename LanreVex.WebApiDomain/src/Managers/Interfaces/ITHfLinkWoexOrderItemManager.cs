/*
 * Contract for one THfLinkWoexOrderItem by acKey and an optional anNo.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHfLinkWoexOrderItemManager
{
    THfLinkWoexOrderItem GetByAcLnkKeyAndAnNo(string acKey, int? anNo);
}

/*
 * Contract for THeFacountItem records: queries by acKey or by acKey plus anNo, create, update from
 * an InventoryFixedAssetsItemModel with a user id, remove, and filling of empty activation dates.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;


namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeFacountItemManager
{
    /// <summary>
    /// Returns the EF Core DbSet itself, so callers can query, add and track entities directly.
    /// </summary>
    DbSet<THeFacountItem> Get();
    IQueryable<THeFacountItem> GetItemsByAcKey(string acKey);
    THeFacountItem Create(THeFacountItem item);
    THeFacountItem Update(THeFacountItem item, InventoryFixedAssetsItemModel updateModel, int userId);
    void Remove(THeFacountItem entity);
    IQueryable<THeFacountItem> GetInventoryItem(string acKey, string anNo);
    void FillEmptyActivationDates(string acKey, DateTime? date);
}

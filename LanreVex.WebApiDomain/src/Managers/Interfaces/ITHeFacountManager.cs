/*
 * Contract for THeFacount records that extends IBaseManager<THeFacount>. It adds queries by Qid
 * and operations to export content, import, fill, move a range of invent numbers to the register,
 * and delete an inventory.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeFacountManager : IBaseManager<THeFacount>
{
    IQueryable<THeFacount> Get();
    IQueryable<THeFacount> GetByQid(int qid);
    string ExportContent(THeFacount ifa, bool exportLiquidatedFA);
    /// <summary>
    /// BasicImport returns a string and also takes the existing assets list, while AdvancedImport
    /// returns only a bool.
    /// </summary>
    string BasicImport(THeFacount ifa, List<string> newLocations, List<string> newAssets, List<string> assets);
    bool AdvancedImport(THeFacount ifa, List<string> newLocations, List<string> newAssets);
    bool Fill(THeFacount ifa, int userId);
    bool MoveToRegister(THeFacount ifa, string inventNumFirst, string inventNumLast);
    bool FillFAFromInventory(THeFacount ifa);
    bool FillFAFromInventoryWithDeptCostDrv(THeFacount ifa);
    bool DeleteInventory(THeFacount ifa);
}

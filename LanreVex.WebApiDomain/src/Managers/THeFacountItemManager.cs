using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Manages the items of inventory counts of fixed assets in tHE_FacountItem.
    /// </summary>
    public class THeFacountItemManager : BaseManager<THeFacountItem>, ITHeFacountItemManager
    {
        public THeFacountItemManager(PantheonDbContext context) : base(context)
        {
        }

        public DbSet<THeFacountItem> Get()
        {
            return DbEntitySet;
        }

        // Ordered by inventory number: callers take the first and last number as the range to move.
        public IQueryable<THeFacountItem> GetItemsByAcKey(string acKey)
        {
            return Get().Where(x => x.AcKey == acKey).OrderBy(x => x.AcInventNum);
        }

        public THeFacountItem Update(THeFacountItem item, InventoryFixedAssetsItemModel updateModel, int userId)
        {
            item.AcName = updateModel.Name;
            item.AcType = updateModel.Type;
            item.AnQty = updateModel.Qty;
            item.AcNote = updateModel.Note;
            item.AcLocId = updateModel.LocationId;
            item.AcRegister = updateModel.Register ? "T" : "F";
            item.AcDeprecGrp = updateModel.DeprecGrp;
            item.AcClassif = updateModel.Classif;
            item.AcSetOf = updateModel.SetOf;
            item.AnUserChg = userId;
            item.AdTimeChg = DateTime.Now;

            return item;
        }

        public IQueryable<THeFacountItem> GetInventoryItem(string acKey, string anNo)
        {
            return Get().Where(x => x.AcKey == acKey && x.AcInventNum == anNo);
        }

        // Written at once: the move to the register that follows runs on the database.
        public void FillEmptyActivationDates(string acKey, DateTime? date)
        {
            Get().Where(x => x.AcKey == acKey && x.AdDateAct == null)
                .ExecuteUpdate(x => x.SetProperty(p => p.AdDateAct, date));
        }
    }
}

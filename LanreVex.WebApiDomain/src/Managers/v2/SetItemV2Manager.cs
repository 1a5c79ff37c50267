/*
 * Builds an item list query for the v2 API: it applies the request's generic filter and a column
 * search, keeps rows with a type link and an identifier, then narrows the result by each optional
 * field the request sets. The query is returned unexecuted, so callers can page or project it
 * further.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class SetItemV2Manager : BaseManager<THeSetItem>, ISetItemV2Manager
    {
        public SetItemV2Manager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THeSetItem> ISetItemV2Manager.Get(PaSetItemListRequest data)
        {
            string searchValue = data.Keywords;
            // The original text is kept in searchValue for the column search, while Keywords loses
            // its percent signs; the built-in contains match below applies only when no percent
            // sign was typed.
            data.Keywords = data.Keywords?.Replace("%", string.Empty);
            var items = DbEntitySet.Filter(data)
                .Filter(new List<string> { nameof(THeSetItem.AcIdent), nameof(THeSetItem.AcName), nameof(THeSetItem.AcSupplier), nameof(THeSetItem.AcCode), nameof(THeSetItem.AcUm), nameof(THeSetItem.AcSetOfItem), nameof(THeSetItem.AcClassif) }, searchValue)
                .Where(x => x.TypeNavigation != null && !string.IsNullOrEmpty(x.AcIdent) && (!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%") ? x.AcIdent.Contains(data.Keywords) || x.AcName.Contains(data.Keywords) || x.AcCode.Contains(data.Keywords) || x.AcSupplier.Contains(data.Keywords) || x.AcUm.Contains(data.Keywords) : true));

            if (!string.IsNullOrEmpty(data.Type))
            {
                items = items.Where(x => x.AcSetOfItem == data.Type);
            }
            if (!string.IsNullOrEmpty(data.Category))
            {
                items = items.Where(x => x.AcClassif == data.Category);
            }
            if (!string.IsNullOrEmpty(data.SubCategory))
            {
                items = items.Where(x => x.AcClassif2 == data.SubCategory);
            }
            if (!string.IsNullOrEmpty(data.MeasurementUnit))
            {
                items = items.Where(x => x.AcUm == data.MeasurementUnit);
            }
            if (!string.IsNullOrEmpty(data.SupplierId))
            {
                items = items.Where(x => x.AcSupplier == data.SupplierId);
            }
            // Any status other than All filters on AcActive: Active keeps "T", and every other
            // value keeps "F".
            if (data.Status != (int)PaSetItemStatus.All)
            {
                items = items.Where(x => data.Status == (int)PaSetItemStatus.Active ? x.AcActive == "T" : x.AcActive == "F");
            }

            return items;
        }
    }
}

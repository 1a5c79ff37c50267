/*
 * Builds a filtered item query from a list request. The generic Filter extensions run first, then
 * a keyword search, then exact-match filters for type, category, subcategory, unit and supplier,
 * and last a status filter. The query is returned unexecuted. Stripping "%" from the request's
 * Keywords changes the caller's object in place.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class SetItemV2Manager : BaseManager<THeSetItem>, ISetItemV2Manager
    {
        public SetItemV2Manager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THeSetItem> ISetItemV2Manager.Get(PaSetItemListRequest data)
        {
            // The raw keywords, including any "%", are kept for the column filter and to decide
            // whether the built-in keyword search applies.
            string searchValue = data.Keywords;
            data.Keywords = data.Keywords?.Replace("%", string.Empty);

            // The Contains search runs only when the stripped keywords are non-empty and the raw
            // text had no "%". For example, "ab" is searched in five columns, while "ab%" skips
            // that search and leaves only the type-navigation and non-empty AcIdent checks.
            var filtered = DbEntitySet
                .Filter(data)
                .Filter(new List<string>() { "AcIdent", "AcName", "AcSupplier", "AcCode", "AcUm", "AcSetOfItem", "AcClassif" }, searchValue)
                .Where(x => x.TypeNavigation != null
                    && !string.IsNullOrEmpty(x.AcIdent)
                    && (!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%") ? (
                    x.AcIdent.Contains(data.Keywords)
                    || x.AcName.Contains(data.Keywords)
                    || x.AcCode.Contains(data.Keywords)
                    || x.AcSupplier.Contains(data.Keywords)
                    || x.AcUm.Contains(data.Keywords)
                    ) : true));

            if (!string.IsNullOrEmpty(data.Type))
            {
                filtered = filtered.Where(x => x.AcSetOfItem == data.Type);
            }

            if (!string.IsNullOrEmpty(data.Category))
            {
                filtered = filtered.Where(x => x.AcClassif == data.Category);
            }

            if (!string.IsNullOrEmpty(data.SubCategory))
            {
                filtered = filtered.Where(x => x.AcClassif2 == data.SubCategory);
            }

            if (!string.IsNullOrEmpty(data.MeasurementUnit))
            {
                filtered = filtered.Where(x => x.AcUm == data.MeasurementUnit);
            }

            if (!string.IsNullOrEmpty(data.SupplierId))
            {
                filtered = filtered.Where(x => x.AcSupplier == data.SupplierId);
            }

            // Status 1 applies no filter, 2 keeps active "T" rows, and any other value keeps "F"
            // rows.
            if (data.Status != 1)
            {
                filtered = filtered.Where(x => data.Status == 2 ? x.AcActive == "T" : x.AcActive == "F");
            }

            return filtered;
        }
    }
}

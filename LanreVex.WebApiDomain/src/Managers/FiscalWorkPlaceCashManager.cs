/*
 * Reads cash entries of fiscal workplaces from THeFiscalWorkPlaceCash. It offers a paged list for
 * one workplace, and that workplace's latest operation "I" entry dated today.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class FiscalWorkPlaceCashManager : BaseManager<THeFiscalWorkPlace>, IFiscalWorkPlaceCashManager
    {
        public FiscalWorkPlaceCashManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeFiscalWorkPlaceCash> IFiscalWorkPlaceCashManager.Get(PagedRequest data, string id)
        {
            // Filter runs before the workplace match and Sort runs after it. The keyword test
            // checks AcWorkPlace, which already equals id, so a keyword keeps rows only when id
            // starts with it.
            IQueryable<THeFiscalWorkPlaceCash> thrFiscalWorkPlacesCash = Context.THeFiscalWorkPlaceCash
                .Filter(data)
                .Where(x =>
                    x.AcWorkPlace == id
                &&
                    (string.IsNullOrEmpty(data.Keywords) || x.AcWorkPlace.StartsWith(data.Keywords))
                    )
                .Sort(data);
            return thrFiscalWorkPlacesCash;
        }

        THeFiscalWorkPlaceCash IFiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(string workPlaceId)
        {
            // Rows without AdDateTime never match, and "today" is the local date from
            // DateTime.Now. With entries at 08:00 and 14:30 today, the last one by time (14:30) is
            // returned, or null if there is none.
            THeFiscalWorkPlaceCash thrFiscalWorkPlaceCash = Context.THeFiscalWorkPlaceCash
                .Where(x => 
                    x.AcWorkPlace == workPlaceId
                    && (x.AdDateTime.HasValue ? x.AdDateTime.Value.Date == DateTime.Now.Date : false)
                    && x.AcOperation == "I"
                )
                .OrderBy(o => o.AdDateTime)
                .LastOrDefault();
            return thrFiscalWorkPlaceCash;            
        }
    }
}

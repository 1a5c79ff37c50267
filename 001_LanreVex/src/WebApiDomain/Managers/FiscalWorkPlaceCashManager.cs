namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Extensions;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents fiscal cash manager
    /// </summary>
    public class FiscalWorkPlaceCashManager : BaseManager<THeFiscalWorkPlace>, IFiscalWorkPlaceCashManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalWorkPlaceCashManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public FiscalWorkPlaceCashManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <inheritdoc/>
        PagedResult<THeFiscalWorkPlaceCash> IFiscalWorkPlaceCashManager.Get(PagedRequest data, string id)
        {
            // Rows are limited to the given work place; keywords further require the work place to
            // start with them, so they only narrow this one work place.
            var query = Context.THeFiscalWorkPlaceCash
                .Filter(data)
                .Where(x => x.AcWorkPlace == id && (string.IsNullOrEmpty(data.Keywords) || x.AcWorkPlace.StartsWith(data.Keywords)))
                .Sort(data);

            // Sorting is applied before paging here, and the total counts all filtered rows.
            return new PagedResult<THeFiscalWorkPlaceCash>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };
        }

        /// <inheritdoc/>
        THeFiscalWorkPlaceCash IFiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(string workPlaceId)
        {
            // Picks the last initial ("I") record for the work place dated today in server local
            // time; rows without a date never match. Rows are ordered by date and time, latest
            // first.
            return Context.THeFiscalWorkPlaceCash
                .Where(x => x.AcWorkPlace == workPlaceId && (x.AdDateTime.HasValue ? x.AdDateTime.Value.Date == System.DateTime.Now.Date : false) && x.AcOperation == "I")
                .OrderByDescending(x => x.AdDateTime)
                .FirstOrDefault();
        }
    }
}

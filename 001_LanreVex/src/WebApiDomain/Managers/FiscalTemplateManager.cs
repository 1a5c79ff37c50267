/*
 * Returns fiscal templates from the base manager's entity set, either as a filtered, counted,
 * sorted and paged result or as a name-prefix search ordered by template name.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Extensions;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents fiscal templete manager
    /// </summary>
    public class FiscalTemplateManager : BaseManager<THeFiscTemplate>, IFiscalTemplateManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalTemplateManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public FiscalTemplateManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <inheritdoc/>
        PagedResult<THeFiscTemplate> IFiscalTemplateManager.Get(PagedRequest data)
        {
            var query = DbEntitySet
                .Filter(data);
            // TotalItems counts the filtered query before paging, so it reports every match; Items
            // is then sorted and cut to the requested page.
            return new PagedResult<THeFiscTemplate>
            {
                TotalItems = query.Count(),
                Items = query
                    .Sort(data)
                    .Paginate(data)
            };
        }

        /// <inheritdoc/>
        public IQueryable<THeFiscTemplate> GetFiltered(string search)
        {
            // A null or empty search keeps every row; otherwise only names starting with it match,
            // so "Ka" matches "Kasa 1" but not "Blagajna".
            return DbEntitySet.Where(x => !string.IsNullOrEmpty(search) ? x.AcTemplateName.StartsWith(search) : true).OrderBy(o => o.AcTemplateName);
        }
    }
}

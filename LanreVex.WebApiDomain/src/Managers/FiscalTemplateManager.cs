/*
 * Queries fiscal templates, either through the PagedRequest Filter extension or by a name prefix,
 * sorted by AcTemplateName.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class FiscalTemplateManager : BaseManager<THeFiscTemplate>, IFiscalTemplateManager
    {
        public FiscalTemplateManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeFiscTemplate> IFiscalTemplateManager.Get(PagedRequest data)
        {
            IQueryable<THeFiscTemplate> fiscalTemplates = DbEntitySet.Filter(data);
            return fiscalTemplates;
        }

        public IQueryable<THeFiscTemplate> GetFiltered(string search)
        {
            // A null or empty search makes the condition true for every row, so all templates are
            // returned. Otherwise only names that start with the search text match, so "Z" matches
            // "Z-report" but not "A Z".
            IQueryable<THeFiscTemplate> prsnEdcations = DbEntitySet.Where(x => !string.IsNullOrEmpty(search) ? x.AcTemplateName.StartsWith(search) : true)
                .OrderBy(o => o.AcTemplateName);

            return prsnEdcations;
        }
    }
}

namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using LanreVex.WebApiDomain.Helpers;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents contract for working with set of accounts for P.I.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single class", Justification = "Reviewed. Suppression is OK here because it is Used only with this contract")]
    public class FinReportManager : BaseManager<VHeSetCountry>, IFinReportManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FinReportManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public FinReportManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <inheritdoc/>
        public IQueryable<THeFinReport> GetBalanceTypes()
        {
            // Authorization filtering is delegated entirely to the helper; the result stays an
            // unexecuted query over the context.
            return FinReportSecurityHelper.GetAuthorizedFinReportSecurity(Context);
        }
    }
}

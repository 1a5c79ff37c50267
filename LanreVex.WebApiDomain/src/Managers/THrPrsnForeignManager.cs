/*
 * Reads foreign-worker records, with their work permit, residence visa and tax-deduction fields,
 * through the Entity Framework context. GetById looks up one record by its QId. GetByWorker finds
 * every record for a worker code and flattens each into the Foreigner contract. It adds the
 * worker's country of residency and the short name of the matching work permit type, and turns the
 * unlimited-permit column into a bool. Both queries read the same shared context and keep no state
 * between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Read-only queries over THrPrsnForeign. GetByWorker yields one Foreigner per matching
    /// permit-type row. If two rows in VHrSetWorkPermitTypes share a type and name, the same record
    /// comes back twice, each copy with its own short name. ToList runs the query before returning,
    /// so callers get a finished list.
    /// </summary>
    public class THrPrsnForeignManager : BaseManager<THrPrsnForeign>, ITHrPrsnForeignManager
    {
        /// <summary>
        /// Passes the context to BaseManager, and both queries read it through the inherited
        /// Context member.
        /// </summary>
        public THrPrsnForeignManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when no row has this QId.
        /// </summary>
        public THrPrsnForeign GetById(int qId) =>
            Context.THrPrsnForeigns
                .Where(x => x.AnQid.Equals(qId))
                .FirstOrDefault();

        /// <summary>
        /// GroupJoin followed by SelectMany over DefaultIfEmpty is a left outer join, so a
        /// foreigner row with no matching permit type is still returned. Matching needs both type
        /// and name to be equal.
        /// </summary>
        public IEnumerable<Foreigner> GetByWorker(string worker) =>
            Context.THrPrsnForeigns
                .Where(x => x.AcWorker == worker)
                .Include(x => x.Worker)
                .GroupJoin(
                    Context.VHrSetWorkPermitTypes,
                    foreigner => new { Type = foreigner.AcWorkPermitType, Name = foreigner.AcWorkPermitName },
                    permitType => new { Type = permitType.AcType, Name = permitType.AcName },
                    (foreigner, permitTypes) => new { foreigner, permitTypes })
                .SelectMany(
                    x => x.permitTypes.DefaultIfEmpty(),
                    (x, permitType) => new Foreigner
                    {
                        Qid = x.foreigner.AnQid,
                        Worker = x.foreigner.AcWorker,
                        WorkPermitNo = x.foreigner.AcWorkPermitNo,
                        WorkPerIssu = x.foreigner.AcWorkPerIssu,
                        WorkPerToUnLtd = SqlDataConverter.ToBool(x.foreigner.AcWorkPerToUnLtd),
                        ForeignTaxDeduct = x.foreigner.AcForeignTaxDeduct,
                        WorkPerFrom = x.foreigner.AdWorkPerFrom,
                        WorkPerTo = x.foreigner.AdWorkPerTo,
                        ResidVisaFrom = x.foreigner.AdResidVisaFrom,
                        VisaTo = x.foreigner.AdVisaTo,
                        WorkPermitType = x.foreigner.AcWorkPermitType,
                        WorkPermitName = x.foreigner.AcWorkPermitName,
                        ForeignsCode = x.foreigner.AcForeignsCode,
                        ResidVisaNum = x.foreigner.AcResidVisaNum,
                        ResidVisaIssuer = x.foreigner.AcResidVisaIssuer,
                        Note = x.foreigner.AcNote,
                        CountryResidency = x.foreigner.Worker.AcCountryResidency,
                        WorkPermitShortName = permitType.AcShortName
                    })
                .ToList();
    }
}

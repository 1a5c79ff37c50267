/*
 * Loads the foreign-worker rows for one worker code and flattens each into a Foreigner contract,
 * adding the worker's country of residency, the permit type's short name and the issuer's name.
 * The query is composed in stages (filter with the worker included, left-join permit types,
 * left-join issuers, then project) and runs once, at the final ToList.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class THrPrsnForeignV2Manager : BaseManager<THrPrsnForeign>, ITHrPrsnForeignV2Manager
{
    public THrPrsnForeignV2Manager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// An unknown worker code gives an empty list. Each permit type or issuer that matches a row
    /// adds another output row for that foreigner, so a row's data can appear more than once.
    /// </summary>
    public IEnumerable<Foreigner> GetByWorker(string worker)
    {
        // THrPrsnForeign (tHrPrsnForeign) righe per il worker (acWorker)
        var foreignersQuery = Context.THrPrsnForeigns
            .Where(x => x.AcWorker == worker)
            .Include(x => x.Worker);

        // LEFT JOIN su VHrSetWorkPermitTypes (AcType == AcWorkPermitType)
        var joined = foreignersQuery
            .GroupJoin(Context.VHrSetWorkPermitTypes,
                       foreigner => new { Type = foreigner.AcWorkPermitType, Name = foreigner.AcWorkPermitName },
                       permitType => new { Type = permitType.AcType, Name = permitType.AcName },
                       (foreigner, permitTypes) => new { foreigner, permitTypes })
            .SelectMany(x => x.permitTypes.DefaultIfEmpty(), (combined, permitType) => new { foreigner = combined.foreigner, permitType })
            // LEFT JOIN su THrSetWorkPermitIssuers (AcIssuer == AcWorkPerIssu)
            .GroupJoin(Context.THrSetWorkPermitIssuers,
                       combined => combined.foreigner.AcWorkPerIssu,
                       issuer => issuer.AcIssuer,
                       (combined, issuers) => new { combined.foreigner, combined.permitType, issuers })
            .SelectMany(x => x.issuers.DefaultIfEmpty(), (combined, issuer) => new
            {
                combined.foreigner,
                combined.permitType,
                issuer
            });

        // The projection stays part of the query, so only the listed columns are read.
        var results = joined
            .Select(x => new Foreigner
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
                WorkPermitShortName = x.permitType.AcShortName, // LEFT JOIN, can be null
                WorkPerIssuName = x.issuer.AcName // LEFT JOIN, can be null
            });

        // ToList executes the query here, while the context is still in use, and hands the caller
        // a fully materialized list.
        return results.ToList();
    }
}

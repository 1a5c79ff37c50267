/*
 * Reads and saves foreign-worker data for a person. Reading projects the person row into
 * `Foreigner`, fills in the work permit short name and adds the worker's foreign history rows.
 * Saving can first make sure the worker has a type "R" tax reduction, which commits on its own. It
 * then maps the foreigner to `THrPrsn` with the user id and commits again. History items can be
 * deleted or have their note edited, and three lookup lists are built for work permit types, names
 * and issuers.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations;

public class ForeignersService(
    IThrPrsnManager tHrPrsnManager,
    IvhrPrsnManager vhrPrsnManager,
    ITHrPrsnForeignManager tHrPrsnForeignManager,
    IVHrSetWorkPermitTypeManager vhrSetWorkPermitTypeManager,
    IVHrSetWorkPermitIssuerManager vHrSetWorkPermitIssuerManager,
    ITHrPrsnLTaxReductionManager tHrPrsnLTaxReductionManager,
    IUnitOfWork unitOfWork,
    IMapper mapper) : IForeignersService
{
    private readonly IThrPrsnManager _tHrPrsnManager = tHrPrsnManager;
    private readonly IvhrPrsnManager _vhrPrsnManager = vhrPrsnManager;
    private readonly ITHrPrsnForeignManager _tHrPrsnForeignManager = tHrPrsnForeignManager;
    private readonly IVHrSetWorkPermitTypeManager _vhrSetWorkPermitTypeManager = vhrSetWorkPermitTypeManager;
    private readonly IVHrSetWorkPermitIssuerManager _vHrSetWorkPermitIssuerManager = vHrSetWorkPermitIssuerManager;
    private readonly ITHrPrsnLTaxReductionManager _tHrPrsnLTaxReductionManager = tHrPrsnLTaxReductionManager;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMapper _mapper = mapper;

    public ForeignerData GetByWorker(string worker)
    {
        var q = _tHrPrsnManager.GetById(worker).ProjectTo<Foreigner>(_mapper.ConfigurationProvider);
        // With no matching person, `foreigner` stays null.
        var foreigner = q == null ? null : q.FirstOrDefault();

        if (foreigner != null)
        {
            // The short name is looked up by permit type and name; with no match it stays null.
            foreigner.WorkPermitShortName = _vhrSetWorkPermitTypeManager
                .GetByTypeAndName(foreigner.WorkPermitType, foreigner.WorkPermitName)?.AcShortName;
        }

        // History rows are returned even when no current foreigner was found.
        return new ForeignerData
        {
            CurrentForeigner = foreigner, Foreigners = _tHrPrsnForeignManager.GetByWorker(worker)
        };
    }

    public StatusResponse SaveForeignerData(Foreigner foreigner, int userId)
    {
        // A missing worker id stops the save before anything is written.
        if (foreigner is null || string.IsNullOrEmpty(foreigner.Worker))
        {
            return StatusResponse.NotOk();
        }

        // This step saves through the unit of work itself, so its changes are committed before the
        // mapping and update below run.
        if (foreigner.IsTaxReduct)
        {
            SetForeignerTaxDeduct(foreigner.Worker);
        }

        // The user id is handed to the mapping under the key "userId".
        var prsnForeign = _mapper.Map<THrPrsn>(foreigner, opt => opt.Items["userId"] = userId);

        _tHrPrsnManager.UpdateForeignerData(prsnForeign);
        _unitOfWork.Save();

        return StatusResponse.Ok();
    }

    public StatusResponse DeleteForeignerHistoryItem(int qId)
    {
        var item = _tHrPrsnForeignManager.GetById(qId);

        if (item is not null)
        {
            // Returns `Ok` only when the row existed and was removed; an unknown id gives `NotOk`.
            _tHrPrsnForeignManager.Remove(item);
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }

        return StatusResponse.NotOk();
    }

    public ForeignerNote SaveForeignerHistoryNote(ForeignerNote note)
    {
        // Ids of zero or below are rejected without a lookup.
        if (note is null || note.QId <= 0)
        {
            return null;
        }

        var item = _tHrPrsnForeignManager.GetById(note.QId);

        if (item is not null)
        {
            item.AcNote = note.Note;
            var updateItem = _tHrPrsnForeignManager.Update(item);
            _unitOfWork.Save();

            // Built from the entity returned by `Update`, not from the incoming note.
            return new ForeignerNote { QId = updateItem.AnQid, Note = updateItem.AcNote };
        }

        return null;
    }

    /// <summary>
    /// Keys are permit types and display values are short names, ordered by short name.
    /// </summary>
    public IEnumerable<Select2Response> GetWorkPermitTypeLookupItems(string searchTerm) => _vhrSetWorkPermitTypeManager
        .GetWorkPermitTypes(searchTerm)
        .Select(x => new Select2Response { Key = x.AcType, Value = x.AcShortName })
        .Distinct()
        .OrderBy(x => x.Value)
        .ToList();

    public IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type) => _vhrSetWorkPermitTypeManager
        .GetWorkPermitNames(type)
        .Select(x => new Select2Response { Key = x.AcName, Value = x.AcName })
        .ToList();

    /// <summary>
    /// The display text joins issuer and name, so issuer "A1" with name "Office" shows as "A1 |
    /// Office".
    /// </summary>
    public IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems() => _vHrSetWorkPermitIssuerManager
        .GetWorkPermitIssuers()
        .Select(x => new Select2Response { Key = x.AcIssuer, Value = $"{x.AcIssuer} | {x.AcName}" })
        .ToList();

    /// <summary>
    /// Does nothing when the worker already has a type "R" reduction, so existing "S" rows are then
    /// left alone.
    /// </summary>
    private void SetForeignerTaxDeduct(string worker)
    {
        var worker2 = _vhrPrsnManager.GetById(worker);

        if (!_tHrPrsnLTaxReductionManager.IsTaxReductTypeExistsForWorker(worker, "R"))
        {
            // The reduction starts at the entry date, else the work period start, else today.
            var date = worker2.AdDateEnter ?? worker2.AdWorkPerFrom;

            // `AcPeriodFrom` is the start date as "yyyy-MM", and `AcPeriodTo` is left empty.
            var reduction = new THrPrsnLTaxReduction
            {
                AcWorker = worker,
                AdDate = date ?? DateTime.Now.Date,
                AcTypeTaxReduction = "R",
                AcIsSpecReduction = "T",
                AcPeriodFrom = (date ?? DateTime.Now.Date).ToString("yyyy-MM"),
                AcPeriodTo = string.Empty,
                AcIsMoved = "F"
            };

            _tHrPrsnLTaxReductionManager.Create(reduction);

            // Any "S" reductions are removed only right after an "R" one is created. Both changes
            // go through the single `Save` below.
            if (_tHrPrsnLTaxReductionManager.IsTaxReductTypeExistsForWorker(worker, "S"))
            {
                _tHrPrsnLTaxReductionManager.DeleteTaxReductsOfTypeS(worker);
            }

            _unitOfWork.Save();
        }
    }
}

/*
 * Serves cost-driver records, which the bulk import treats as cases. It maps between the Pa*
 * contract models and the T* table entities with AutoMapper and hands storage to one manager per
 * table. Create and update each write a main record, an additional-fields record, three typed
 * subject lists and a participant list, all under one cost-driver key. Keys come from
 * GenerateNewKey, which continues the highest key of the current two-digit year. The bulk import
 * first creates every missing subject the batch refers to, then builds each case in turn, saving
 * through the unit of work and counting successes and failures in one response.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations;

public class CostDrvService : ICostDrvService
{
    private readonly ITHeCostDrvManager _tHeCostDrvManager;
    private readonly ITTmCostDrvTmManager _tTmCostDrvTmManager;
    private readonly ITTmCostDrvTmSubjManager _tTmCostDrvTmSubjManager;
    private readonly ITHeCostDrvStatusManager _tHeCostDrvStatusManager;
    private readonly ITTmCostDrvTmUsersManager _tTmCostDrvTmUsersManager;
    private readonly IMapper _mapper;
    /// <summary>
    /// Only the bulk import calls Save on this; Post and Update call the managers without an
    /// explicit Save here.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;
    private readonly ITheSubjectManager _theSubjectManager;
    private readonly ITPaSetCourtManager _tPaSetCourtManager;
    /// <summary>
    /// Used directly only for the document-type lookup, which queries a table that no injected
    /// manager covers.
    /// </summary>
    private readonly PantheonDbContext _context;

    public CostDrvService(ITHeCostDrvManager tHeCostDrvManager, ITHeCostDrvStatusManager tHeCostDrvStatusManager,
        IMapper mapper, ITTmCostDrvTmManager tTmCostDrvTmManager, ITTmCostDrvTmSubjManager tTmCostDrvTmSubjManager,
        ITTmCostDrvTmUsersManager tTmCostDrvTmUsersManager, IUnitOfWork unitOfWork, 
        ITheSubjectManager theSubjectManager, ITPaSetCourtManager tPaSetCourtManager, PantheonDbContext context)
    {
        _tHeCostDrvManager = tHeCostDrvManager;
        _tTmCostDrvTmManager = tTmCostDrvTmManager;
        _tTmCostDrvTmSubjManager = tTmCostDrvTmSubjManager;
        _tHeCostDrvStatusManager = tHeCostDrvStatusManager;
        _tTmCostDrvTmUsersManager = tTmCostDrvTmUsersManager;
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _theSubjectManager = theSubjectManager;
        _tPaSetCourtManager = tPaSetCourtManager;
        _context = context;
    }

    public IEnumerable<PaCostDrv> GetFiltered(SearchCostDrvRequest search)
    {
        var result = _tHeCostDrvManager.GetFiltered(search.Search, search.Department);
        
        // A null from the manager is passed on as null rather than as an empty sequence. Otherwise
        // ProjectTo builds a deferred query, so nothing runs until the caller enumerates it.
        return result is null ? null : _mapper.ProjectTo<PaCostDrv>(result);
    }

    public PagedResult<PaCostDrv> Get(CaseListRequest request, string caseNumber)
    {
        // AcCostDrv descending goes into the request here, before Sort and Paginate read it.
        request.PrepareSort("AcCostDrv", "DESC");

        var items = _tHeCostDrvManager.Get(request, caseNumber);
        
        var response = new PagedResult<PaCostDrv>
        {
            TotalItems = items.Count(),
            Items = _mapper.ProjectTo<PaCostDrv>(items.Sort(request).Paginate(request))
        };

        return response;
    }

    public PaCostDrv Post(PaCostDrv request)
    {
        // The new key is written into both the main request and its additional fields before
        // mapping. Both mapped entities therefore carry the same key, and the subject and
        // participant rows below can be linked to it.
        var newKey = GenerateNewKey();
        request.CostDrv = newKey;
        request.CostDrvTmAdditionalFields.CostDrv = newKey;

        var itemTable = _mapper.Map<THeCostDrv>(request);

        var itemTableTm = _mapper.Map<TTmCostDrvTm>(request.CostDrvTmAdditionalFields);

         var addedItem = _tHeCostDrvManager.Add(itemTable);

        var response = _mapper.Map<PaCostDrv>(addedItem);

        // Name is copied from the mapped entity rather than taken from what Add returned.
        response.Name = itemTable.AcName;

        var additionalItemTable = _tTmCostDrvTmManager.Add(itemTableTm);

        var additionalAddedItem = _mapper.Map<PaCostDrvTm>(additionalItemTable);

        response.CostDrvTmAdditionalFields = additionalAddedItem;

        // The three subject lists share one manager and are told apart only by the type code
        // passed as the last argument.
        var customersResult = _tTmCostDrvTmSubjManager.Add(request.CostDrvTmCustomers, request.CostDrv, "C");

        response.CostDrvTmCustomers = customersResult;


        var opponentResult = _tTmCostDrvTmSubjManager.Add(request.CostDrvTmOppositeParties, request.CostDrv, "P");

        response.CostDrvTmOppositeParties = opponentResult;


        var representativeResult = _tTmCostDrvTmSubjManager.Add(request.CostDrvTmRepresentatives, request.CostDrv, "R");

        response.CostDrvTmRepresentatives = representativeResult;


        var participantsResult = _tTmCostDrvTmUsersManager.Add(request.CostDrvTmParticipants, request.CostDrv);

        response.CostDrvTmParticipants = participantsResult;

        return response;
    }

    public IEnumerable<Select2Response> GetCostDrvLookupItems()
    {
        // Both Key and Value hold the cost-driver key, so the lookup shows keys, not names. ToList
        // runs the query before the method returns.
        var items = _tHeCostDrvManager.GetFiltered(string.Empty, string.Empty).Select(x => new Select2Response { Key = x.AcCostDrv, Value = x.AcCostDrv });
        return items.ToList();
    }

    public IEnumerable<CostDrvStatus> GetStatuses()
    {
        var items = _tHeCostDrvStatusManager.Get();
        return _mapper.ProjectTo<CostDrvStatus>(items);
    }
    
        public PaCostDrv Update(PaCostDrv request, int userId)
    {
        var itemTable = _mapper.Map<THeCostDrv>(request);

        var updatedItem = _tHeCostDrvManager.Update(itemTable, userId);

        var response = _mapper.Map<PaCostDrv>(updatedItem);

        // The additional fields are taken from the navigation property of the mapped main entity.
        // They are not read from request.CostDrvTmAdditionalFields, so they only update if the
        // mapping fills that property.
        response.CostDrvTmAdditionalFields = _mapper.Map<PaCostDrvTm>(_tTmCostDrvTmManager.Update(itemTable.CostDrvTmNavigation, userId));
        


        var updatedCustomers = _tTmCostDrvTmSubjManager.UpdateSubjectsByType(request.CostDrvTmCustomers, request.CostDrv, "C");

        // ToList materialises each manager result, so the response holds finished lists rather
        // than deferred sequences.
        response.CostDrvTmCustomers = updatedCustomers.ToList();


        var updatedOpponents = _tTmCostDrvTmSubjManager.UpdateSubjectsByType(request.CostDrvTmOppositeParties, request.CostDrv, "P");

        response.CostDrvTmOppositeParties = updatedOpponents.ToList();


        var updatedRepresentatives = _tTmCostDrvTmSubjManager.UpdateSubjectsByType(request.CostDrvTmRepresentatives, request.CostDrv, "R");

        response.CostDrvTmRepresentatives = updatedRepresentatives.ToList();


        var updatedWorkers = _tTmCostDrvTmUsersManager.UpdateWorkers(request.CostDrvTmParticipants, request.CostDrv);

        response.CostDrvTmParticipants = updatedWorkers.ToList();

        return response;
    }

    public bool CheckIfCaseNumberExists(string caseNumber)
    {
        return _tHeCostDrvManager.CheckIfCaseNumberExists(caseNumber);
    }

    public IEnumerable<Select2Response> GetCaseDocTypeLookupItems()
    {
        // AsNoTracking is used because the rows are only projected into lookup items and never
        // changed. The four flag filters are fixed, so the list does not depend on any request
        // input.
        var items = _context.TPaSetDocType.AsNoTracking()
            .Where(x => x.AcSetOf == "N" 
                        && x.AcType == "P" 
                        && x.AcIsInternalMovmnt == "F"
                        && x.AcIsDoc == "F")
            .Select(x => new Select2Response
            {
                Key = x.AcDocType,
                Value = x.AcName
            });
        
        return items.ToList();
    }
    
    private string GenerateNewKey()
    {
        // The prefix is the two-digit current year followed by the fixed text TM01, so numbering
        // starts again each year.
        var staticPart = $"{DateTime.Now:yy}TM01";

        var lastKeyForYear = _tHeCostDrvManager.GetLastKey(staticPart);

        //In case we don't have any CostDrvs for that year, the first key should be {YY}TM010000001
        string increment;
        // Only the last seven characters of the previous key are parsed. If there is no key for
        // the year, the null-conditional yields null, TryParse fails and numbering starts at one.
        // For example, a last key of YYTM010000042 gives 42, the increment is 0000043, and the new
        // key is YYTM010000043.
        if (long.TryParse(lastKeyForYear?[(lastKeyForYear.Length - "0000000".Length)..], out var number))
        {
            // D7 pads to seven digits but never truncates, so a number past 9999999 would give an
            // eight-digit suffix and a longer key.
            increment = (number + 1).ToString("D7");
        }
        else
        {
            increment = 1.ToString("D7");
        }

        return staticPart + increment;
    }

    /// <summary>
    /// All the work runs synchronously, and the result is wrapped with Task.FromResult. Each case
    /// succeeds or fails on its own, and its error text is added to Errors while the loop carries
    /// on.
    /// </summary>
    public Task<CaseImportResponse> CreateBulkCases(List<ImportCase> importCases, int userId)
    {
        var response = new CaseImportResponse
        {
            TotalCases = importCases.Count,
            SuccessfulCases = 0,
            FailedCases = 0,
            Errors = new List<string>(),
            ProcessedCases = new List<string>() // Track successfully processed case numbers
        };

        try
        {
            // First, create all missing subjects before processing any cases
            CreateAllMissingSubjects(importCases);

            foreach (var importCase in importCases)
            {
                try
                {
                    // Generate a unique case number
                    var caseNumber = GenerateNewKey();
                    
                    // Validate and parse dates
                    var dateStart = DateTime.Now.Date; // Default to current date
                    DateTime? dateEnd = null;
                    
                    // A start date that is missing, cannot be parsed, is before 1900 or is later
                    // than now falls back silently to today's date.
                    if (!string.IsNullOrEmpty(importCase.DateStart) && DateTime.TryParse(importCase.DateStart, out var parsedStartDate))
                    {
                        // Validate date is reasonable (not too far in the past or future)
                        if (parsedStartDate >= new DateTime(1900, 1, 1) && parsedStartDate <= DateTime.Now)
                        {
                            dateStart = parsedStartDate.Date;
                        }
                    }
                    
                    if (!string.IsNullOrEmpty(importCase.DateEnd) && DateTime.TryParse(importCase.DateEnd, out var parsedEndDate))
                    {
                        // Validate end date is after start date and not in future
                        if (parsedEndDate.Date >= dateStart && parsedEndDate.Date <= DateTime.Now.Date)
                        {
                            dateEnd = parsedEndDate.Date;
                        }
                    }
                    
                    // Create THeCostDrv entry
                    var costDrvEntry = new PaCostDrv
                    {
                        CostDrv = caseNumber,
                        Name = importCase.Name,
                        Status = "I",
                        Consignee = "", // Empty by default
                        Department = "", // Empty by default
                        Classif = "", // Empty by default
                        SuprCostDrv = "", // Empty by default
                        DateStart = dateStart,
                        DateEnd = dateEnd,
                        ResponsiblePersonId = userId,
                        Note = $"Imported from Excel - External ID: {importCase.ExternalId}"
                    };

                    var costDrvTable = _mapper.Map<THeCostDrv>(costDrvEntry);
                    var addedCostDrv = _tHeCostDrvManager.Add(costDrvTable);
                    
                    // Save the main case before adding related entities
                    _unitOfWork.Save();

                    // Look up court by name
                    int? courtId = null;
                    if (!string.IsNullOrEmpty(importCase.Court))
                    {
                        courtId = GetOrCreateCourtByName(importCase.Court);
                    }

                    // Create TTmCostDrvTm entry (additional fields)
                    var additionalFields = new PaCostDrvTm
                    {
                        CostDrv = caseNumber,
                        RefNum = importCase.RefNum,
                        ExternalId = importCase.ExternalId,
                        CaseJudge = importCase.CaseJudge,
                        DisputeValue = importCase.DisputeValue,
                        CourtId = courtId,
                        CourtNo = importCase.CourtNo,
                        Currency = string.IsNullOrEmpty(importCase.Currency) ? "EUR" : importCase.Currency,
                        DocType = importCase.DocType,
                        ServiceItem = importCase.ServiceItem
                    };

                    var additionalFieldsTable = _mapper.Map<TTmCostDrvTm>(additionalFields);
                    // The insert time and user are set on the mapped entity, since the contract
                    // model has no such values.
                    additionalFieldsTable.AdTimeIns = DateTime.Now;
                    additionalFieldsTable.AnUserIns = userId;
                    _tTmCostDrvTmManager.Add(additionalFieldsTable);

                    // Add parties as participants
                    AddCaseParticipants(caseNumber, importCase);
                    
                    // Save all changes for this case
                    _unitOfWork.Save();

                    response.SuccessfulCases++;
                    response.ProcessedCases.Add(caseNumber);
                }
                catch (Exception ex)
                {
                    response.FailedCases++;
                    response.Errors.Add($"Error creating case {importCase.ExternalId}: {ex.Message}");
                }
            }

            // Success means at least one case was created, so a batch with some failures still
            // reports success and gives the failure count in ErrorMessage.
            response.Success = response.SuccessfulCases > 0;
            response.ErrorMessage = response.FailedCases > 0 ? $"{response.FailedCases} cases failed to create" : null;
        }
        catch (Exception ex)
        {
            // Reached only for errors outside the per-case catch, mainly from subject creation.
            // The counts keep whatever values they had at that point.
            response.Success = false;
            response.ErrorMessage = ex.Message;
            response.Errors.Add($"Bulk create failed: {ex.Message}");
        }

        return Task.FromResult(response);
    }

    /// <summary>
    /// Each party list is split on commas, trimmed and stripped of empty entries, so " S1, ,S2"
    /// becomes S1 and S2. The administrative body is a single id and is not split.
    /// </summary>
    private void AddCaseParticipants(string costDrvKey, ImportCase importCase)
    {
        // Add our parties as CUSTOMERS type participants (main case parties from our side)
        if (!string.IsNullOrEmpty(importCase.OurParties))
        {
            var ourPartyIds = importCase.OurParties.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x)).ToList();
            _tTmCostDrvTmSubjManager.Add(ourPartyIds, costDrvKey, "C"); // Using "C" for Customers (our main parties)
        }
        
        // Add opposite parties as OPPOSITE PARTIES type participants
        if (!string.IsNullOrEmpty(importCase.OppositeParties))
        {
            var oppositePartyIds = importCase.OppositeParties.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x)).ToList();
            _tTmCostDrvTmSubjManager.Add(oppositePartyIds, costDrvKey, "P"); // Using "P" for Opposite Parties
        }
        
        // Add administrative body as ADMINISTRATIVE BODY type participant
        if (!string.IsNullOrEmpty(importCase.AdministrativeBody))
        {
            // The check above is IsNullOrEmpty, so a value of only whitespace passes it and is
            // added here as an empty string.
            var administrativeBodyId = importCase.AdministrativeBody.Trim();
            var adminBodyList = new List<string> { administrativeBodyId };
            _tTmCostDrvTmSubjManager.Add(adminBodyList, costDrvKey, "A"); // Using "A" for Administrative Body
        }
    }

    /// <summary>
    /// This must parse party fields exactly as AddCaseParticipants does. Otherwise a participant id
    /// could reach that method without its subject having been created here.
    /// </summary>
    private void CreateAllMissingSubjects(List<ImportCase> importCases)
    {
        // The HashSet removes ids repeated within or across cases, so each subject is looked up
        // and created at most once per import.
        var allSubjectIds = new HashSet<string>();
        
        // Collect all unique subject IDs from all cases
        foreach (var importCase in importCases)
        {
            if (!string.IsNullOrEmpty(importCase.OurParties))
            {
                var ourParties = importCase.OurParties.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x));
                foreach (var party in ourParties)
                    allSubjectIds.Add(party);
            }
            
            if (!string.IsNullOrEmpty(importCase.OppositeParties))
            {
                var oppositeParties = importCase.OppositeParties.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x));
                foreach (var party in oppositeParties)
                    allSubjectIds.Add(party);
            }
            
            if (!string.IsNullOrEmpty(importCase.AdministrativeBody))
            {
                allSubjectIds.Add(importCase.AdministrativeBody.Trim());
            }
        }

        // Create all missing subjects at once
        CreateMissingSubjects(allSubjectIds.ToList());
    }

    private void CreateMissingSubjects(List<string> subjectIds)
    {
        // Subjects are checked and created one at a time. A failed create is only written to debug
        // output, so the import goes on.
        foreach (var subjectId in subjectIds)
        {
            // Check if subject exists
            var existingSubject = _theSubjectManager.GetById(subjectId);
            if (existingSubject == null)
            {
                try
                {
                    // Create a basic subject entry
                    var newSubject = new PaSubject
                    {
                        Id = subjectId,
                        Name = subjectId, // Use ID as name, can be updated later
                        Address = "",
                        ZipCode = "",
                        Country = "Slovenija",
                        IsActive = "T",
                        IsBuyer = "T",
                        IsSupplier = "F",
                        IsWarehouse = "F",
                        IsDepartment = "F"
                    };

                    var subjectTable = _mapper.Map<THeSetSubj>(newSubject);
                    subjectTable.AdTimeIns = DateTime.Now;
                    // The insert user is fixed at 1 here instead of the importing user's id, since
                    // this method is not given that id.
                    subjectTable.AnUserIns = 1;
                    
                    _theSubjectManager.Create(subjectTable);
                }
                catch (Exception ex)
                {
                    // Log error but continue processing - some subjects might fail to create
                    // but we don't want to stop the entire import process
                    System.Diagnostics.Debug.WriteLine($"Failed to create subject {subjectId}: {ex.Message}");
                }
            }
        }
    }

    /// <summary>
    /// Returns only the id of a court that already exists. A blank name, no match or any exception
    /// gives null, and the case is then stored without a court.
    /// </summary>
    private int? GetOrCreateCourtByName(string courtName)
    {
        if (string.IsNullOrEmpty(courtName))
            return null;

        try
        {
            // Try to find existing court by exact name match
            var courts = _tPaSetCourtManager.GetCourts(courtName);
            // GetCourts is given the name as its argument, and the exact match is then checked
            // case-insensitively on the returned courts.
            var existingCourt = courts.FirstOrDefault(c => c.AcName.Equals(courtName, StringComparison.OrdinalIgnoreCase));
            
            if (existingCourt != null)
            {
                return existingCourt.AnId;
            }

            // Try to find by partial match (contains)
            var partialMatchCourt = courts.FirstOrDefault(c => 
                c.AcName.ToLower().Contains(courtName.ToLower()) || 
                courtName.ToLower().Contains(c.AcName.ToLower()));
            
            if (partialMatchCourt != null)
            {
                return partialMatchCourt.AnId;
            }

            // Since TPaSetCourt is not auto-generated (no identity), we cannot create new courts
            // Just log a warning and return null
            System.Diagnostics.Debug.WriteLine($"Court '{courtName}' not found - skipping court association");
            return null;
        }
        catch (Exception ex)
        {
            // A court whose AcName is null would throw inside the predicates above and end here,
            // returning null like a name that was not found.
            System.Diagnostics.Debug.WriteLine($"Error finding court {courtName}: {ex.Message}");
            return null;
        }
    }
}

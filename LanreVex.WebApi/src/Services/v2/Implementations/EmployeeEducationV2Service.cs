/*
 * Gathers and stores an employee's education data: the current education record, the education
 * history rows and the functional-knowledge items of one worker, plus filtered lookup lists for
 * selection boxes. Reads project manager queries into contract types with AutoMapper's ProjectTo,
 * and writes map contract objects back to entities and hand them to managers. Only the history
 * edit and the batched functional-knowledge save call the unit of work's Save here; the
 * single-item create, edit and delete of functional knowledge and the person update call none.
 */
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Enums;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class EmployeeEducationV2Service : IEmployeeEducationV2Service
{
  private readonly ITHrSetSchoolClassManager _tHRSetSchoolManager;
  private readonly ITHrSetProfEducManager _tHRSetProfEducManager;
  private readonly ITHrSetKlasiusPManager _tHRSetKlasiusPManager;
  private readonly ITHrSetKlasiusSRVManager _tHRSetKlasiusSRVManager;
  private readonly IVHrSetProfQualiLvlManager _vHrSetProfQualiLvlManager;
  private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
  private readonly IThrPrsnManager _tHRPrsnManager;
  private readonly ITHrPrsnEducManager _tHRPrsnEducManager;
  /// <summary>
  /// The V2 view manager serves only the reread of one history row after an edit; the history list
  /// itself comes from the non-V2 view manager.
  /// </summary>
  private readonly IVHrPrsnEducV2Manager _vHRPrsnEducV2Manager;
  private readonly IVHrApprenticeTreineeYrV2Manager _vHrApprenticeTreineeYrV2Manager;
  private readonly ITHrPrsnFuncKnowV2Manager _tHrPrsnFuncKnowV2Manager;
  private readonly IVHrPrsnEducManager _vHRPrsnEducManager;
  private readonly IVHrApprenticeTreineeYrManager _vHrApprenticeTreineeYrManager;
  private readonly IVHrSetSubjEducationManager _vHrSetSubjEducationManager;
  /// <summary>
  /// The non-V2 functional-knowledge manager does Add, Delete and the last-AnId lookup, while the
  /// V2 one does Update and every read back.
  /// </summary>
  private readonly ITHrPrsnFuncKnowManager _tHrPrsnFuncKnowManager;
  private readonly ITHrSetSubjEducationManager _tHrSetSubjEducationManager;
  private readonly IMapper _mapper;
  private readonly IUnitOfWork _unitOfWork;

  public EmployeeEducationV2Service(
      ITHrSetSchoolClassManager tHRSetSchoolManager,
      ITHrSetProfEducManager tHRSetProfEducManager,
      ITHrSetKlasiusPManager tHRSetKlasiusPManager,
      ITHrSetKlasiusSRVManager tHRSetKlasiusSRVManager,
      IVHrSetProfQualiLvlManager vHrSetProfQualiLvlManager,
      ITPaSysParamSysManager tPaSysParamSysManager,
      IThrPrsnManager tHRPrsnManager,
      ITHrPrsnEducManager tHRPrsnEducManager,
      IVHrPrsnEducV2Manager vHRPrsnEducV2Manager,
      IVHrApprenticeTreineeYrV2Manager vHrApprenticeTreineeYrV2Manager,
      ITHrPrsnFuncKnowV2Manager tHrPrsnFuncKnowV2Manager,
      IVHrPrsnEducManager vHRPrsnEducManager,
      IVHrApprenticeTreineeYrManager vHrApprenticeTreineeYrManager,
      IVHrSetSubjEducationManager vHrSetSubjEducationManager,
      ITHrPrsnFuncKnowManager tHrPrsnFuncKnowManager,
      ITHrSetSubjEducationManager tHrSetSubjEducationManager,
      IMapper mapper,
      IUnitOfWork unitOfWork)
  {
    _tHRSetSchoolManager = tHRSetSchoolManager;
    _tHRSetProfEducManager = tHRSetProfEducManager;
    _tHRSetKlasiusPManager = tHRSetKlasiusPManager;
    _tHRSetKlasiusSRVManager = tHRSetKlasiusSRVManager;
    _vHrSetProfQualiLvlManager = vHrSetProfQualiLvlManager;
    _tPaSysParamSysManager = tPaSysParamSysManager;
    _tHRPrsnManager = tHRPrsnManager;
    _tHRPrsnEducManager = tHRPrsnEducManager;
    _vHRPrsnEducV2Manager = vHRPrsnEducV2Manager;
    _vHrApprenticeTreineeYrV2Manager = vHrApprenticeTreineeYrV2Manager;
    _tHrPrsnFuncKnowV2Manager = tHrPrsnFuncKnowV2Manager;
    _vHRPrsnEducManager = vHRPrsnEducManager;
    _vHrApprenticeTreineeYrManager = vHrApprenticeTreineeYrManager;
    _vHrSetSubjEducationManager = vHrSetSubjEducationManager;
    _tHrPrsnFuncKnowManager = tHrPrsnFuncKnowManager;
    _tHrSetSubjEducationManager = tHrSetSubjEducationManager;
    _mapper = mapper;
    _unitOfWork = unitOfWork;
  }

  /// <summary>
  /// Assembles three parts for one worker; CurrentEducation is the first projected person row, or
  /// null when the worker has none.
  /// </summary>
  public EmployeeEducationData GetEducationsByWorker(string worker)
  {
    var currentEducation = _mapper
        .ProjectTo<EmployeeEducation>(_tHRPrsnManager.GetByWorker(worker))
        ?.FirstOrDefault();

    var educationHistoryItems = _mapper
        .ProjectTo<EmployeeEducation>(_vHRPrsnEducManager.GetEducationsByWorker(worker))
        .ToList();

    // The trainee-year name is filled only when a year is set; if the lookup finds no matching row
    // the name stays null.
    if (currentEducation?.TreineeYr != null)
    {
      currentEducation.TreineeYrName = _vHrApprenticeTreineeYrManager.GetByTreineeYr((int)currentEducation.TreineeYr!)?.AcName;
    }

    var result = new EmployeeEducationData
    {
      CurrentEducation = currentEducation,
      EducationsHistory = educationHistoryItems,
      FunctionalKnowledge = _tHrPrsnFuncKnowV2Manager.GetFunctionalKnowledgeByWorker(worker),
    };
    return result;
  }

  public void SaveEducationData(EmployeeEducationData educationData, int userId)
  {
    // The user id travels to the mapping configuration through the context's Items dictionary
    // under the key "userId".
    var person = _mapper.Map<THrPrsn>(educationData.CurrentEducation, opt =>
    {
      opt.Items["userId"] = userId;
    });

    _tHRPrsnManager.UpdateEducationData(person);

    // CurrentEducation supplies the worker that owns any new functional-knowledge items, so it is
    // dereferenced here; when the list is null or empty no Save is reached in this path.
    SaveFunctionalKnowledge(educationData.CurrentEducation.Worker, educationData.FunctionalKnowledge);
  }

  public EmployeeEducation EditEducationHistoryItem(EmployeeEducation education)
  {
    // Save runs before the reread so the returned row comes from stored data; the result is null
    // if the view has no row for the Qid.
    _tHRPrsnEducManager.Update(_mapper.Map<THrPrsnEduc>(education));
    _unitOfWork.Save();

    var result = _mapper
        .ProjectTo<EmployeeEducation>(_vHRPrsnEducV2Manager.GetEducationById(education.Qid))
            .FirstOrDefault();

    return result;
  }

  public IEnumerable<Select2Response> GetEducationClasses(string searchTerm)
  {
    // Rows with a blank classification are dropped because that value becomes the option's key.
    var classes = _tHRSetSchoolManager.GetEducationClasses(searchTerm)
    .Where(x => !string.IsNullOrWhiteSpace(x.AcClassification))
    .Select(x => new Select2Response
    {
      Key = x.AcClassification,
      Value = x.AcName,
    })
    .AsEnumerable();

    return classes;
  }

  public IEnumerable<EducationLevel> GetEducationLevels(string searchTerm)
  {
    Localization.Code localization = Localization.Parse(
        _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());

    // Rows with a blank code are left out, since the code identifies the level.
    var educLevels = _tHRSetProfEducManager.GetEducationLevels(searchTerm)
    .Where(x => !string.IsNullOrWhiteSpace(x.AcCode))
    .Select(x => new EducationLevel
    {
      Code = x.AcCode,
      ProfEducLvl = x.AcProfEducLvl,
      Name = x.AcName
    })
    .AsEnumerable();

    return educLevels;
  }

  public IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm)
  {
    // Rows without a P code are skipped, as the code is the key.
    var educKlasiusP = _tHRSetKlasiusPManager.GetEducationKlasiusP(searchTerm)
      .Where(x => !string.IsNullOrWhiteSpace(x.AcCodeP))
      .Select(x => new Select2Response
      {
        Key = x.AcCodeP,
        Value = x.AcName
      })
      .AsEnumerable();

    return educKlasiusP;
  }

  public IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm)
  {
    // Rows without an SRV code are skipped, as the code is the key.
    var educKlasiusSRV = _tHRSetKlasiusSRVManager.GetEducationKlasiusSRV(searchTerm)
      .Where(x => !string.IsNullOrWhiteSpace(x.AcCodeSrv))
      .Select(x => new Select2Response
      {
        Key = x.AcCodeSrv,
        Value = x.AcName
      })
      .AsEnumerable();

    return educKlasiusSRV;
  }

  public IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm)
  {
    // Rows with a blank code are skipped, as the code is the key.
    var profQualiLvls = _vHrSetProfQualiLvlManager.GetEducationProfQualiLevels(searchTerm)
      .Where(x => !string.IsNullOrWhiteSpace(x.AcCode))
      .Select(x => new Select2Response
      {
        Key = x.AcCode,
        Value = x.AcName
      })
      .AsEnumerable();

    return profQualiLvls;
  }

  public IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm)
  {
    // No blank filter here; the numeric year becomes a string key, so year 2 gives the key "2".
    var treinee_yrs = _vHrApprenticeTreineeYrV2Manager.GetApprenticeTreineeYrs(searchTerm)
      .Select(x => new Select2Response
      {
        Key = x.AnTreineeYr.ToString(),
        Value = x.AcName
      })
      .AsEnumerable();

    return treinee_yrs;
  }

  public IEnumerable<EducationLookupItem> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, string search = "")
  {
    // The search is limited to the type codes held as keys in EducationType.Types; the projection
    // runs only when the caller enumerates the result.
    var educations = _vHrSetSubjEducationManager
            .GetEducationsByPerformerAndName(performer, functionalKnowledge, EducationType.Types.Keys.ToList(), search)
            .Select(x => new EducationLookupItem
            {
              Id = x.AnQId,
              FuncKnow = x.AcName,
              Type = x.AcType,
              Code = x.AcCode,
              Performer = x.AcPerformer,
              PerformerName = x.AcPerformerName,
              Duration = x.AcDuration,
              Periodical = x.AnPeriodical,
              Occup = x.AcOccup,
            });

    return educations;
  }

  public FunctionalKnowledge CreateFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge)
  {
    var entity = _mapper.Map<THrPrsnFuncKnow>(functionalKnowledge);
    // AnId is numbered per worker as the last one plus one, so if the worker's last AnId is 4 the
    // new item gets 5.
    var lastAnId = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(functionalKnowledge.Worker);
    entity.AnId = ++lastAnId;

    var created = _tHrPrsnFuncKnowManager.Add(entity);
    // The stored row is read back through the V2 manager by the AnQId assigned on Add.
    return _tHrPrsnFuncKnowV2Manager.GetFunctionalKnowledgeByQId(created.AnQId);
  }

  public FunctionalKnowledge EditFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge)
  {
    var entity = _mapper.Map<THrPrsnFuncKnow>(functionalKnowledge);
    _tHrPrsnFuncKnowV2Manager.Update(entity);
    // AnQId comes from the incoming item, so the reread returns the row just updated.
    return _tHrPrsnFuncKnowV2Manager.GetFunctionalKnowledgeByQId(entity.AnQId);
  }

  public void DeleteFunctionalKnowledgeItem(int qId)
  {
    _tHrPrsnFuncKnowManager.Delete(qId);
  }

  public string GetFunctionalKnowledgeWorker(int qId)
  {
    // The worker the item belongs to, for the rights check; null when the key is not found.
    return _tHrPrsnFuncKnowV2Manager.GetByQId(qId)?.AcWorker;
  }

  /// <summary>
  /// A QId of 0 marks an item that has not been stored yet; any other QId is treated as an existing
  /// row and updated.
  /// </summary>
  private void SaveFunctionalKnowledge(string worker, IEnumerable<FunctionalKnowledge>? functionalKnowledgeList)
  {
    if (functionalKnowledgeList is null || !functionalKnowledgeList.Any())
    {
      return;
    }

    foreach (var functionalKnowledge in functionalKnowledgeList)
    {
      var entity = _mapper.Map<THrPrsnFuncKnow>(functionalKnowledge);
      if (functionalKnowledge.QId == 0)
      {
        // The last-AnId lookup runs again for each new item, before the single Save at the end of
        // the batch.
        var lastAnId = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(worker);
        entity.AnId = ++lastAnId;
        _tHrPrsnFuncKnowManager.Add(entity);
      }
      else
      {
        _tHrPrsnFuncKnowV2Manager.Update(entity);
      }
    }

    // One Save commits all adds and updates of the batch together.
    _unitOfWork.Save();
  }
}

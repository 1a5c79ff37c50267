using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations;

/// <summary>
/// Each write method saves through the unit of work right after its manager call, so every call is
/// committed on its own.
/// </summary>
public class CaseParticipantsService : ICaseParticipantsService
{
    private readonly ITTmCostDrvTmSubjManager _tTmCostDrvTmSubjManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;

    public CaseParticipantsService(
        IMapper mapper,
        ITTmCostDrvTmSubjManager tTmCostDrvTmSubjManager,
        IUnitOfWork unitOfWork)
    {
        _tTmCostDrvTmSubjManager = tTmCostDrvTmSubjManager;
        _mapper = mapper;
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Get all participants of a case by case number
    /// </summary>
    /// <param name="caseNumber">Case number (AcCostDrv)</param>
    /// <returns>List of participants</returns>
    public List<PaCostDrvTmSubject> GetParticipantsByCase(string caseNumber)
    {
        // ProjectTo folds the mapping into the manager's query, so only mapped columns are read
        // and the query runs at ToList.
        var participants = _mapper.ProjectTo<PaCostDrvTmSubject>(
            _tTmCostDrvTmSubjManager.GetParticipantsByCase(caseNumber)).ToList();

        return participants;
    }

    /// <summary>
    /// Add a new participant
    /// </summary>
    /// <param name="participant">Participant contract with all required data</param>
    /// <returns>Created participant</returns>
    public PaCostDrvTmSubject Add(PaCostDrvTmSubject participant)
    {       
        var result = _tTmCostDrvTmSubjManager.AddParticipant(participant);
        // Saving before mapping lets values assigned on save appear in the returned contract.
        _unitOfWork.Save();
        var paCostDrvTmSubject = _mapper.Map<PaCostDrvTmSubject>(result);        
        return paCostDrvTmSubject;
    }

    /// <summary>
    /// Edit an existing participant
    /// </summary>
    /// <param name="participant">Participant contract with all required data</param>
    /// <returns>Updated participant</returns>
    public PaCostDrvTmSubject Edit(PaCostDrvTmSubject participant)
    {       
        var result = _tTmCostDrvTmSubjManager.EditParticipant(participant);
        _unitOfWork.Save();
        var paCostDrvTmSubject = _mapper.Map<PaCostDrvTmSubject>(result);
        return paCostDrvTmSubject;
    }

    /// <summary>
    /// Delete a participant
    /// </summary>
    /// <param name="qId">ID of the participant to delete</param>
    public void DeleteParticipant(int qId)
    {       
        // The delete reaches the store only at Save.
        _tTmCostDrvTmSubjManager.DeleteParticipant(qId);
        _unitOfWork.Save();
    }

    /// <summary>
    /// Update share of costs for a participant
    /// </summary>
    /// <param name="qId">ID of the participant</param>
    /// <param name="shareOfCosts">New share of costs percentage</param>
    /// <returns>Updated participant</returns>
    public PaCostDrvTmSubject UpdateShareOfCosts(int qId, decimal shareOfCosts)
    {        
        // Returns null and saves nothing when no participant has this ID. Otherwise the share is
        // stored as given and reaches the store only through Save.
        var participantEntity = _tTmCostDrvTmSubjManager.GetParticipantById(qId);
        if (participantEntity == null)
        {
            return null;
        }          
        participantEntity.AnShareOfCosts = shareOfCosts;
        _unitOfWork.Save();
        return _mapper.Map<PaCostDrvTmSubject>(participantEntity);
    }

    /// <summary>
    /// Get participants by multiple case numbers
    /// </summary>
    /// <param name="caseNumbers">List of case numbers</param>
    /// <returns>List of participants</returns>
    public List<PaCostDrvTmSubject> GetParticipantsByCases(List<string> caseNumbers)
    {
        var participants = _mapper.ProjectTo<PaCostDrvTmSubject>(
            _tTmCostDrvTmSubjManager.GetParticipantsByCases(caseNumbers)).ToList();

        return participants;
    }

}

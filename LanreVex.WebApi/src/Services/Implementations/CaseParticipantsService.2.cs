/*
 * Reads and writes case participants through the participant manager. Reads use AutoMapper
 * ProjectTo, so the mapping becomes part of the manager's query and ToList runs it once. Writes
 * call the manager, then the unit of work's Save, then map the resulting entity to the contract
 * type.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations
{
    public class CaseParticipantsService : ICaseParticipantsService
    {
        private readonly ITTmCostDrvTmSubjManager _tTmCostDrvTmSubjManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public CaseParticipantsService(IMapper mapper, ITTmCostDrvTmSubjManager tTmCostDrvTmSubjManager, IUnitOfWork unitOfWork)
        {
            _tTmCostDrvTmSubjManager = tTmCostDrvTmSubjManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        public List<PaCostDrvTmSubject> GetParticipantsByCase(string caseNumber)
        {
            var participants = _mapper
                .ProjectTo<PaCostDrvTmSubject>(_tTmCostDrvTmSubjManager.GetParticipantsByCase(caseNumber))
                .ToList();
            return participants;
        }

        public PaCostDrvTmSubject Add(PaCostDrvTmSubject participant)
        {
            var newParticipant = _tTmCostDrvTmSubjManager.AddParticipant(participant);
            // Save runs before mapping, so the returned object is built from the entity as it
            // stands after saving.
            _unitOfWork.Save();

            return _mapper.Map<PaCostDrvTmSubject>(newParticipant);
        }

        public PaCostDrvTmSubject Edit(PaCostDrvTmSubject participant)
        {
            var updatedParticipant = _tTmCostDrvTmSubjManager.EditParticipant(participant);
            _unitOfWork.Save();
            return _mapper.Map<PaCostDrvTmSubject>(updatedParticipant);
        }

        public void DeleteParticipant (int qId)
        {
            // The results of the manager call and of Save are discarded, so callers learn nothing
            // about how many rows changed.
            _ = _tTmCostDrvTmSubjManager.DeleteParticipant(qId);
            _ = _unitOfWork.Save();
        }

        public PaCostDrvTmSubject UpdateShareOfCosts(int qId, decimal shareOfCosts)
        {
            // Returns null without saving when no participant has this qId. Otherwise the loaded
            // entity is changed directly and is not passed back to the manager, so the new share
            // is stored only through what Save writes.
            var participant = _tTmCostDrvTmSubjManager.GetParticipantById(qId);
            if (participant == null)
            {
                return null;
            }

            // aktualizace udílu
            participant.AnShareOfCosts = shareOfCosts;
            _unitOfWork.Save();

            return _mapper.Map<PaCostDrvTmSubject>(participant);
        }

        public List<PaCostDrvTmSubject> GetParticipantsByCases(List<string> caseNumbers)
        {
            var participants = _mapper
                .ProjectTo<PaCostDrvTmSubject>(_tTmCostDrvTmSubjManager.GetParticipantsByCases(caseNumbers))
                .ToList();
            return participants;
        }
    }
}

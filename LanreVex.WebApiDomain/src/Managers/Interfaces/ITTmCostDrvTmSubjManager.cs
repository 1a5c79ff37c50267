/*
 * Manages TTmCostDrvTmSubj participants. Single participants are added, edited and read from
 * PaCostDrvTmSubject or an id. Subject lists are added and updated per cost driver and subject
 * type as string lists, and participants are queried by one case or many.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITTmCostDrvTmSubjManager
    {
        IQueryable<TTmCostDrvTmSubj> GetParticipantsByCase(string caseNumber);

        TTmCostDrvTmSubj AddParticipant(PaCostDrvTmSubject participant);

        TTmCostDrvTmSubj EditParticipant(PaCostDrvTmSubject participant);

        /// <summary>
        /// Takes and returns plain string lists.
        /// </summary>
        List<string> Add(List<string> subjects, string costDrv, string subjectType);

        /// <summary>
        /// Returns an IQueryable of strings rather than a List, so the result is composable and
        /// deferred, unlike Add.
        /// </summary>
        IQueryable<string> UpdateSubjectsByType(List<string> subjects, string costDrv, string subjectType);

        void DeleteParticipant(int qId);

        TTmCostDrvTmSubj GetParticipantById(int qId);

        /// <summary>
        /// Takes and stores a decimal share, returning the changed participant.
        /// </summary>
        TTmCostDrvTmSubj UpdateShareOfCosts(int qId, decimal shareOfCosts);

        /// <summary>
        /// Takes several case numbers in one call, as the list counterpart of
        /// GetParticipantsByCase.
        /// </summary>
        IQueryable<TTmCostDrvTmSubj> GetParticipantsByCases(List<string> caseNumbers);
    }
}

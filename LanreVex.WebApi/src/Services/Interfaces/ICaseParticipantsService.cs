/*
 * Declares management of case participants as PaCostDrvTmSubject records: listing by one or many
 * case numbers, add, edit, delete by QId and updating a participant's share of costs.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseParticipantsService
    {
        List<PaCostDrvTmSubject> GetParticipantsByCase(string caseNumber);
        PaCostDrvTmSubject Add(PaCostDrvTmSubject participant);
        PaCostDrvTmSubject Edit(PaCostDrvTmSubject participant);
        void DeleteParticipant(int qId);
        PaCostDrvTmSubject UpdateShareOfCosts(int qId, decimal shareOfCosts);
        List<PaCostDrvTmSubject> GetParticipantsByCases(List<string> caseNumbers);
    }
}

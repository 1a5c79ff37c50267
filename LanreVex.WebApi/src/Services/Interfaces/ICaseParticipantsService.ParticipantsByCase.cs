/*
 * Declares create, read, update and delete operations on PaCostDrvTmSubject records. Reads are
 * keyed by case number, while deletion and cost-share updates are keyed by an int QId.
 * GetParticipantsByCases takes a list of case numbers where GetParticipantsByCase takes one.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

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

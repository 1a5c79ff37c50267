/*
 * Covers THrPrsnFuncKnow records: a query by worker, lookups in entity or FunctionalKnowledge
 * shape, and two Update overloads. One overload takes the entity and returns nothing; the other
 * takes an EducationDto and returns a THrPrsnFuncKnow.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface ITHrPrsnFuncKnowV2Manager
{
    IQueryable<THrPrsnFuncKnow> GetByWorker(string worker);
    FunctionalKnowledge GetFunctionalKnowledgeByQId(int qId);
    IEnumerable<FunctionalKnowledge> GetFunctionalKnowledgeByWorker(string worker);
    void Update(THrPrsnFuncKnow functionalKnowledge);
    THrPrsnFuncKnow GetByQId(int anQId);
    THrPrsnFuncKnow Update(LanreVex.WebApi.Contracts.v2.EducationDto education);
}

/*
 * Works with THrPrsnFuncKnow records keyed by worker or by integer QId, and exposes both raw
 * entities and FunctionalKnowledge contracts. There are two Update overloads: one takes the entity
 * and returns nothing, the other takes an EducationDto and returns a THrPrsnFuncKnow.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHrPrsnFuncKnowV2Manager
    {
        IQueryable<THrPrsnFuncKnow> GetByWorker(string worker);

        FunctionalKnowledge GetFunctionalKnowledgeByQId(int qId);

        IEnumerable<FunctionalKnowledge> GetFunctionalKnowledgeByWorker(string worker);

        void Update(THrPrsnFuncKnow functionalKnowledge);

        THrPrsnFuncKnow GetByQId(int anQId);

        THrPrsnFuncKnow Update(EducationDto education);
    }
}

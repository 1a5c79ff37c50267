using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetEExchangeManager
    {
        IEnumerable<ECommerceParam> Get(string subjectId);
        IEnumerable<ECommerceParam> Get(string subjectId, string direction);
        ECommerceParam Get(string subjectId, string docType, int mailboxQid);
        ECommerceParam GetEPosting(string subjectId, int excludeAnQid);
        TPaSetEExchange Save(ECommerceParam param, int userId);
        void Delete(int anQid);
        IEnumerable<LookupItemResponse> GetPoslDog();
        IQueryable<AnQidResult> GetMnMailBox(string searchTerm);
        IEnumerable<LookupItemResponse> GetPAStoredProc();
        IEnumerable<LookupItemResponse> GetConvertLookup(string direction);
        THeSetSubj GetSubjectSettings(string subjectId);
        void SaveSubjectSettings(string subjectId, string ourItemName, string searchItemCode, string lnkDocFill, int userId);
    }
}

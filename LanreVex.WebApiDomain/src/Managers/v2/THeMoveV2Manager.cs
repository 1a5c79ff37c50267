using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2
{
    /// <summary>
    /// The v2 move queries: the list keeps the document types of the request's kind that the user
    /// may see; reads, neighbours and print records go through TheMoveManager.
    /// </summary>
    public class THeMoveV2Manager : BaseManager<THeMove>, ITHeMoveV2Manager
    {
        private readonly TheMoveManager _moveManager;

        public THeMoveV2Manager(PantheonDbContext context) : base(context)
        {
            _moveManager = new TheMoveManager(context);
        }

        public IQueryable<THeMove> Get()
        {
            return _moveManager.Get();
        }

        public IQueryable<THeMove> Get(TheMoveListRequest data)
        {
            var docTypes = new DocumentTypeManager(Context).GetList(new DocumentTypeListRequest { TypeOfDocument = data.TypeOfDocument });
            return Get().Where(x => (data.DocTypes == null || data.DocTypes.Length == 0 || data.DocTypes.Contains(x.AcDocType))
                                    && (string.IsNullOrEmpty(data.Currency) || x.AcCurrency == data.Currency)
                                    && docTypes.Any(d => d.AcDocType == x.AcDocType))
                .DateFilter(data).Filter(data).Sort(data);
        }

        public THeMove Get(string acKey)
        {
            return _moveManager.GetById(acKey);
        }

        public string GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            return _moveManager.GetNeighbour(acKey, docType, isPrevious);
        }

        public void AddInvoicePrint(string acKey, int userId)
        {
            _moveManager.PrintInvoice(acKey, userId);
        }
    }
}

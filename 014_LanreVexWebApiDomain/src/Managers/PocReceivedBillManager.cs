using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Received bills of the POC screens (tHE_Move rows of receipt document types).
    /// </summary>
    public class PocReceivedBillManager : BaseManager<THeMove>, IPocReceivedBillManager
    {
        public PocReceivedBillManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The request's document type, words, period and column filter, in the request's order.
        /// </summary>
        public IQueryable<THeMove> GetReceivedBills(PaMoveListRequest data)
        {
            var moves = DbEntitySet.Where(x => x.AcDocTypeNavigation.AcType == DocTypeAcType.Reciepts
                                               && (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType)
                                               && (string.IsNullOrEmpty(data.Keywords) || x.AcKeyView.Contains(data.Keywords) || x.AcIssuer.Contains(data.Keywords)));
            return InvoiceFilterHelper.DateFilter(moves, data).Filter(data).Sort(data);
        }
    }
}

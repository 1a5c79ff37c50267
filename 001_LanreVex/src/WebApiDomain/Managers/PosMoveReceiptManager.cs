using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// PosMoveReceiptManager class for PosMoveReceipt entity manipulation.
    /// </summary>
    public class PosMoveReceiptManager : BaseManager<VHePosmoveReceipt>, IPosMoveReceiptManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PosMoveReceiptManager"/> class.
        /// </summary>
        /// <param name="context">The context for work with database.</param>
        public PosMoveReceiptManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets the filtered list of pos move receipts on specified request
        /// </summary>
        /// <param name="data">PosMoveReceiptListRequest parameters.</param>
        /// <returns>Returns IQueryable list of Items.</returns>
        PagedResultCashReg<VHePosmoveReceipt> IPosMoveReceiptManager.Get(PosMoveReceiptListRequest data)
        {
            // The formatted key is an upper bound: rows with a key that sorts after it are
            // dropped.
            var formatedAcKey = AcKeyHelper.Format(data.AcKeyTo);
            var query = DbEntitySet
                .Where(x => (!string.IsNullOrEmpty(data.DocType) ? x.AcDocType == data.DocType : true)
                    && (x.AdDate <= data.DateTo) 
                    && (!string.IsNullOrEmpty(formatedAcKey) ? x.AcKey.CompareTo(formatedAcKey) <= 0 : true)
                )
                .Filter(data)
                .Sort(data);

            // Count and sum run on the unpaged query, so SumAmount is the total of all matching
            // receipts, not just the returned page.
            var response = new PagedResultCashReg<VHePosmoveReceipt>();
            response.TotalItems = query.Count();
            response.SumAmount = query.Sum(s => s.AnForPay);
            response.Items = query.Paginate(data);

            return response;
        }
    }
}

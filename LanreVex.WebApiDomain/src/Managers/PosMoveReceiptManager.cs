/*
 * Lists POS-move receipt rows dated on or before DateTo, optionally limited to one document type
 * and to keys up to a bound. The request's shared Filter and Sort extensions are then applied.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class PosMoveReceiptManager : BaseManager<VHePosmoveReceipt>, IPosMoveReceiptManager
    {
        public PosMoveReceiptManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VHePosmoveReceipt> IPosMoveReceiptManager.Get(PosMoveReceiptListRequest data)
        {
            // The upper key bound is formatted through AcKeyHelper before use. An empty formatted
            // key drops the key condition.
            var formatedAcKey = AcKeyHelper.Format(data.AcKeyTo);

            // CompareTo orders keys as strings, so the key bound and the date bound are both
            // inclusive.
            return DbEntitySet.Where(x => (!string.IsNullOrEmpty(data.DocType) ? x.AcDocType == data.DocType : true) &&
                x.AdDate <= data.DateTo && (!string.IsNullOrEmpty(formatedAcKey) ? x.AcKey.CompareTo(formatedAcKey) <= 0 : true))
                .Filter(data)
                .Sort(data);
        }
    }
}

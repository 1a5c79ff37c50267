/*
 * Projects free serial number view rows into ProductSerialNoFree responses as a query that callers
 * can still compose.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class VHeSerialNoFreeExtensions
    {
        public static IQueryable<ProductSerialNoFree> ToResponseModels(this IQueryable<VHeSerialNoFree> serialNoFree)
        {
            // IsFree is true only when AcFree is exactly "Y", so "N", "y" or null give false. The
            // numeric Free amount is copied from its own column, so neither the flag nor the
            // amount is derived from the other.
            return serialNoFree.Select(q => new ProductSerialNoFree
            {
                Warehouse = q.AcWarehouse,
                Ident = q.AcIdent,
                SerialNo = q.AcSerialNo,
                IsFree = q.AcFree == "Y",
                Stock = q.AnStock,
                Reserved = q.AnReserved,
                Free = q.AnFree,
                SeqNo = q.AnSeqNo,
                DateDue = q.AdDateDue,
                TimeChg = q.AdTimeChg,
            });
        }



    }
}

/*
 * Turns a query over VHeSetSubjPriceItemExtToday rows into the same ProductPriceItem contract as a
 * deferred, provider-translated Select. Callers can still filter, order or page the result before
 * it runs.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class VHeSetSubjPriceItemExtTodayExtensions
    {
        public static IQueryable<ProductPriceItem> ToResponseQuery(this IQueryable<VHeSetSubjPriceItemExtToday> items)
        {
            // Unlike the THeSetSubjTypePriceItem mapping, values are copied as they come, with no
            // null-to-zero step. SubjOrSubjType takes AcSubject here rather than a subject-type
            // column. This mapping also fills Ident, InvoInOut, SetOf, ItemName, Code, DocKey,
            // DocKeyView and AcctCost.
            return items.Select(q => new ProductPriceItem
            {
                AnQid = q.AnQid,
                SubjOrSubjType = q.AcSubject,
                Ident = q.AcIdent,
                InvoInOut = q.AcInvoInOut,
                DateStart = q.AdDateStart,
                DateEnd = q.AdDateEnd,
                Type = q.AcType,
                Price = q.AnPrice,
                SalePrice = q.AnSalePrice,
                Rebate = q.AnRebate,
                Rebate2 = q.AnRebate2,
                Rebate3 = q.AnRebate3,
                SetOf = q.AcSetOf,
                Currency = q.AcCurrency,
                Formula = q.AcFormula,
                DeliveryDeadline = q.AnDeliveryDeadline,
                PaymentDeadline = q.AnPaymentDeadline,
                ItemName = q.ItemName,
                Code = q.AcCode,
                DocKey = q.AcDocKey,
                DocKeyView = q.AcDocKeyView,
                AcctCost = q.AcAcctCost,
                Note = q.AcNote,
            });
        }
    }
}

/*
 * Turns a query over THeSetSubjTypePriceItem rows into a ProductPriceItem query without running
 * it. Because the source is IQueryable, the Select lambda stays an expression tree for the query
 * provider to translate, and nothing executes until a caller enumerates the result.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeSetSubjTypePriceItemExtensions
    {
        public static IQueryable<ProductPriceItem> ToResponseQuery(this IQueryable<THeSetSubjTypePriceItem> items)
        {
            // A null price or rebate becomes 0. Fields this mapping never sets, such as Ident,
            // ItemName or Code, keep whatever ProductPriceItem gives them by default.
            return items.Select(q => new ProductPriceItem
            {
                AnQid = q.AnQId,
                SubjOrSubjType = q.ACSUBJTYPE,
                Type = q.ACTYPE,
                Price = q.ANPRICE == null ? 0 : (decimal)q.ANPRICE,
                SalePrice = q.AnSalePrice,
                Currency = q.ACCURRENCY,
                Rebate = q.ANREBATE == null ? 0 : (decimal)q.ANREBATE,
                Rebate2 = q.AnRebate2 == null ? 0 : (decimal)q.AnRebate2,
                Rebate3 = q.AnRebate3 == null ? 0 : (decimal)q.AnRebate3,
                Formula = q.ACFORMULA,
                DateStart = q.ADDATESTART,
                DateEnd = q.ADDATEEND,
                PaymentDeadline = q.ANPAYMENTDEADLINE,
                DeliveryDeadline = q.ANDELIVERYDEADLINE,
                Note = q.AcNote,
            });
        }
    }
}

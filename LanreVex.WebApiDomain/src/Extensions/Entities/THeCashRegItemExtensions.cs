/*
 * Converts cash register line items between entity and response forms. The single-item and
 * queryable mappers produce responses, and the queryable one also adds the link key and payment
 * method and orders by AnNo. ToEntityModel builds a new entity attached to a parent register.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeCashRegItemExtensions
    {
        public static CashRegDocumentItem ToResponseModel(this THeCashRegItem item)
        {
            return new CashRegDocumentItem
            {
                AcKey = item.AcKey,
                QId = item.AnQid,
                OrdinalNumber = item.AnNo,
                Name = item.AcName,
                Amount = item.AnAmount,
                LinkDocumentKey = item.AcLinkDoc
            };
        }

        /// <summary>
        /// Sorts by AnNo before projecting, so items come out in ordinal order. PaymentMethod
        /// becomes an empty string when the navigation is null.
        /// </summary>
        public static IEnumerable<CashRegDocumentItem> ToResponseModels(this IQueryable<THeCashRegItem> items)
        {
            return items.OrderBy(o => o.AnNo)
                        .Select(item => new CashRegDocumentItem
                        {
                            AcKey = item.AcKey,
                            QId = item.AnQid,
                            OrdinalNumber = item.AnNo,
                            Name = item.AcName,
                            Amount = item.AnAmount,
                            LinkDocumentKey = item.AcLinkDoc,
                            LinkKey = item.AcLnkKey,
                            PaymentMethodId = item.AcPayMethod,
                            PaymentMethod = item.AcPayMethodNavigation == null ? string.Empty : item.AcPayMethodNavigation.AcName
                        });
        }

        /// <summary>
        /// The index argument becomes AnNo, so the caller decides each item's ordinal, for example
        /// its position in a list. The key and the insert and change user and time fields are
        /// copied from the parent, so items share its stamps. Null link keys become empty, others
        /// are trimmed, and account, cost driver and department are set to empty.
        /// </summary>
        public static THeCashRegItem ToEntityModel(this CashRegDocumentItem docItem, THeCashReg cashReg, int index)
        {
            return new THeCashRegItem
            {
                AcKey = cashReg.Ackey,
                AnNo = index,
                AcName = docItem.Name,
                AcPayMethod = docItem.PaymentMethodId,
                AnAmount = docItem.Amount,
                AcLinkDoc = docItem.LinkDocumentKey?.Trim() ?? string.Empty,
                AcLnkKey = docItem.LinkKey?.Trim() ?? string.Empty, 
                AnUserIns = cashReg.Anuserins,
                AdTimeIns = cashReg.Adtimeins,
                AnUserChg = cashReg.Anuserchg,
                AdTimeChg = cashReg.Adtimechg,
                AcAcct = string.Empty,
                AcCostDrv = string.Empty,
                AcDept = string.Empty
            };
        }
    }
}

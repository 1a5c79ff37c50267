using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Registers the order header mapping in both directions and the order's sums and created
        /// document mappings in one direction, all within this profile.
        /// </summary>
        partial void MapOrderViews()
		{
			// Stored order header to outgoing order, under the names PaOrder has (as MapOrders reads the
			// same columns). No refund rows give an empty RefundRelatedDoc and a null
			// RefundRelatedDocDate. Only the first refund row is used, and its date and time are
			// combined through ToDateWithTime. Items keeps only lines whose VAT code has all four
			// flags AcIsVatcalc, AcIsVatcount, AcVatcalcReceiver and AcActive equal to "T". Any other
			// value, including lowercase or empty, drops the line from the output. The roundings
			// come from their own columns.
			var invoiceReceivedItemMap = CreateMap<VHeOrder, PaOrder>()
				.ForMember(
					dst => dst.HRFiscalNumber,
					opt => opt.MapFrom(s => s.AcHRFiskalNumber)
				)
				.ForMember(
					dst => dst.ZIK,
					opt => opt.MapFrom(s => s.AcZIK)
				)
				.ForMember(
					dst => dst.JIR,
					opt => opt.MapFrom(s => s.AcJIR)
				)
				.ForMember(
					dst => dst.FiscalDate,
					opt => opt.MapFrom(s => s.AdDateTimePrint)
				)
				.ForMember(
					dst => dst.Items,
					opt => opt.MapFrom(s => s.THeOrderItem.Where(x => x.AcVatCodeNavigation.AcIsVatcalc == "T" && x.AcVatCodeNavigation.AcIsVatcount == "T" && x.AcVatCodeNavigation.AcVatcalcReceiver == "T" && x.AcVatCodeNavigation.AcActive == "T"))
				)
				.ForMember(
					dst => dst.ClerkName,
					opt => opt.MapFrom(s => s.AcClerkName)
				)
				.ForMember(
					dst => dst.BuyerCostCenterId,
					opt => opt.MapFrom(s => s.AcBuyerCostCenterId)
				)
				.ForMember(
					dst => dst.BuyerCostCenterIdDef,
					opt => opt.MapFrom(s => s.AnNoBuyerCostCenter)
				)
				.ForMember(
					dst => dst.BuyerID,
					opt => opt.MapFrom(s => s.AcBuyerID)
				)
				.ForMember(
					dst => dst.BuyerIdDef,
					opt => opt.MapFrom(s => s.AnNoBuyer)
				)
				.ForMember(
					dst => dst.RefundRelatedDoc,
					opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty)
				)
				.ForMember(
					dst => dst.RefundRelatedDocDate,
					opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? DateTimeHelper.ToDateWithTime(s.THeRefund.First().AdDocDate, s.THeRefund.First().AdDocTime) : null)
				)
				.ForMember(
					dst => dst.FiscalStatus,
					opt => opt.MapFrom(s => s.AcFiscStatus)
				)
				.ForMember(
					dst => dst.CanFiscalize,
					opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false)
				)
				.ForMember(
					dst => dst.RoundValue,
					opt => opt.MapFrom(s => s.AnRoundValue)
				)
				.ForMember(
					dst => dst.RoundValueOc,
					opt => opt.MapFrom(s => s.AnRoundValueOc)
				)
				.ForMember(
					dst => dst.RoundPrice,
					opt => opt.MapFrom(s => s.AnRoundPrice)
				)
				.ForMember(dest => dest.AcKey, opt => opt.MapFrom(s => s.AcKey))
				.ForMember(dest => dest.AcKeyDisplay, opt => opt.MapFrom(s => s.AcKeyView))
				.ForMember(dest => dest.ClerkId, opt => opt.MapFrom(s => s.AnClerk))
				.ForMember(dest => dest.NoteClerkId, opt => opt.MapFrom(s => s.AnNoteClerk))
				.ForMember(dest => dest.Clerk, opt => opt.MapFrom(s => s.AnClerkNavigation))
				.ForMember(dest => dest.ConsigneeId, opt => opt.MapFrom(s => s.AcConsignee))
				.ForMember(dest => dest.ConsigneeName, opt => opt.MapFrom(s => s.AcConsigneeName2))
				.ForMember(dest => dest.Consignee, opt => opt.MapFrom(s => s.AcConsigneeNavigation))
				.ForMember(dest => dest.ReceiverId, opt => opt.MapFrom(s => s.AcReceiver))
				.ForMember(dest => dest.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName2))
				.ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiverNavigation))
				.ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
				.ForMember(dest => dest.DeliveryDeadline, opt => opt.MapFrom(s => s.AdDeliveryDeadline))
				.ForMember(dest => dest.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
				.ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
				.ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
				.ForMember(dest => dest.DocTypeNavigation, opt => opt.MapFrom(s => s.AcDocTypeNavigation))
				.ForMember(dest => dest.PaymentMethodId, opt => opt.MapFrom(s => s.AcPayMethod))
				.ForMember(dest => dest.DaysForValid, opt => opt.MapFrom(s => s.AnDaysForValid))
				.ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
				.ForMember(dest => dest.FXRate, opt => opt.MapFrom(s => s.AnFxRate))
				.ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
				.ForMember(dest => dest.DiscountPercent, opt => opt.MapFrom(s => s.AnCalcDiscPrc))
				.ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
				.ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))
				.ForMember(dest => dest.VAT, opt => opt.MapFrom(s => s.AnVat))
				.ForMember(dest => dest.ForPay, opt => opt.MapFrom(s => s.AnForPay))
				.ForMember(dest => dest.CurrencyValue, opt => opt.MapFrom(s => s.AnCurrValue))
				.ForMember(dest => dest.WarehouseId, opt => opt.MapFrom(s => s.AcWarehouse))
				.ForMember(dest => dest.DeliveryType, opt => opt.MapFrom(s => s.AcDelivery))
				.ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
				.ForMember(dest => dest.Note, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote)))
				.ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
				.ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
				.ForMember(dest => dest.StatusName, opt => opt.MapFrom(s => s.AcStatusNavigation != null ? s.AcStatusNavigation.AcName : string.Empty))
				.ForMember(dest => dest.Doc1, opt => opt.MapFrom(s => s.AcDoc1))
				.ForMember(dest => dest.Doc1Date, opt => opt.MapFrom(s => s.AdDateDoc1))
				.ForMember(dest => dest.Doc2, opt => opt.MapFrom(s => s.AcDoc2))
				.ForMember(dest => dest.Doc2Date, opt => opt.MapFrom(s => s.AdDateDoc2))
				.ForMember(x => x.RefNo4, opt => opt.MapFrom(s => s.AcRefNo4))
				.ForMember(x => x.DefaultNote, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDefNote : null))
				.ForMember(x => x.AutoInvoSerialNo, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcAutoInvoSerialNo == "T" : false))
				.ForMember(x => x.IsObligCostDrv, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcIsObligCostDrv == "T" : false))
				.ForMember(x => x.CalcSum, opt => opt.MapFrom(s => s.AnCalcSum))
				.ForMember(x => x.Taxes, opt => opt.MapFrom(s => s.THeOrderItem != null && s.THeOrderItem.FirstOrDefault() != null && s.THeOrderItem.FirstOrDefault().AcVatCodeNavigation != null ? s.THeOrderItem.GroupBy(o => o.AcVatCodeNavigation.AcVatcode).Select(t => new PaInvoiceTaxData
            {
                TaxCode = t.Key,
                TaxValue = t.FirstOrDefault() != null ? (decimal)t.First().AnVat : (decimal)0,
                TaxName = t.FirstOrDefault() != null ? t.First().AcVatCodeNavigation.AcName : string.Empty,
                BaseAmount = t.Sum(item => item.AnPvvatbase.HasValue? item.AnPvvatbase.Value : 0),
                TaxAmount = t.Sum(item => item.AnPvvat.HasValue ? item.AnPvvat.Value : 0),
                PayAmount = t.Sum(item => item.AnPvforPay.HasValue ? item.AnPvforPay.Value : 0)
            }) : null))
				.IgnoreAllNonExisting();

			// Outgoing order back to the stored header. AcRetailSale is built from IsRetailSale
			// through BooleanHelper.BooleanToFlag. Totals, value, tax, rounding value, currency and
			// rate are ignored here, so mapping onto an existing entity leaves those stored values
			// untouched.
			invoiceReceivedItemMap.ReverseMap()
				.ForMember(
					dst => dst.AcRetailSale,
					opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsRetailSale))
				)
				.ForMember(
					dst => dst.AcNote,
					opt => opt.MapFrom(s => s.Note)
				)
				.ForMember(
					dst => dst.AnForPay,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnValue,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnVat,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnRoundValue,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AcCurrency,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnFxRate,
					opt => opt.Ignore()
				);

			// The header's sums after a change of the order or of its lines (OrderV2Controller), under
			// the names PaOrder has above.
			CreateMap<VHeOrder, OrderChangeResponse>()
				.ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
				.ForMember(dest => dest.ForPay, opt => opt.MapFrom(s => s.AnForPay))
				.ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
				.ForMember(dest => dest.DiscountPercent, opt => opt.MapFrom(s => s.AnCalcDiscPrc))
				.ForMember(dest => dest.VAT, opt => opt.MapFrom(s => s.AnVat))
				.ForMember(dest => dest.CalcSum, opt => opt.MapFrom(s => s.AnCalcSum))
				.ForMember(dest => dest.CurrencyValue, opt => opt.MapFrom(s => s.AnCurrValue))
				.ForMember(dest => dest.CanFiscalize, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
				.IgnoreAllNonExisting();

			// The result of creating a document from an order, with the member helpers of
			// AutoMapperConfiguration.MemberHelpers.cs.
			CreateMap<WebApiDomain.ProcedureModels.OrderCreateDocumentProcedureResponse, OrderCreateDocumentResponseData>()
				.ForMember(dest => dest.Items, MapOrderCreateItems)
				.ForMember(dest => dest.Success, MapOrderCreateSuccess)
				.IgnoreAllNonExisting();
			CreateMap<TransferStatistic, PaTransferStatistic>();

        }
    }
}

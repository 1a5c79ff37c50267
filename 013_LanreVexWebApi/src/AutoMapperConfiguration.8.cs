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
        /// Registers the order header mapping in both directions and the order line mapping in one
        /// direction, all within this profile.
        /// </summary>
        private void Maps8()
		{
			// Stored order header to outgoing order. Missing navigations give fallbacks rather
			// than exceptions: no inserting user gives an empty AcWorker, no document type gives
			// HasFiscal false, and no refund rows give an empty RefundDocument and a null
			// RefundDate. Only the first refund row is used, and its date and time are combined
			// through ToDateWithTime. Items keeps only lines whose VAT code has all four flags
			// AcIsVatcalc, AcIsVatcount, AcVatcalcReceiver and AcActive equal to "T". Any other
			// value, including lowercase or empty, drops the line from the output. The rounding
			// members cross over rather than matching by name: AnRoundItem goes to
			// AnRoundDepositValue, AnRoundValue to AnRoundDepositValueOc, AnRoundValueOc to
			// AnRoundTax, and AnRoundPrice to AnRoundValue.
			var invoiceReceivedItemMap = CreateMap<VHeOrder, PaOrder>()
				.ForMember(
					dst => dst.Document,
					opt => opt.MapFrom(s => s.AcHRFiskalNumber)
				)
				.ForMember(
					dst => dst.AcZIK,
					opt => opt.MapFrom(s => s.AcZIK)
				)
				.ForMember(
					dst => dst.AcJIR,
					opt => opt.MapFrom(s => s.AcJIR)
				)
				.ForMember(
					dst => dst.AdDateTimePrint,
					opt => opt.MapFrom(s => s.AdDateTimePrint)
				)
				.ForMember(
					dst => dst.AcWorker,
					opt => opt.MapFrom(s => s.AnUserInsNavigation != null ? s.AnUserInsNavigation.AcWorker : string.Empty)
				)
				.ForMember(
					dst => dst.Items,
					opt => opt.MapFrom(s => s.THeOrderItem.Where(x => x.AcVatCodeNavigation.AcIsVatcalc == "T" && x.AcVatCodeNavigation.AcIsVatcount == "T" && x.AcVatCodeNavigation.AcVatcalcReceiver == "T" && x.AcVatCodeNavigation.AcActive == "T"))
				)
				.ForMember(
					dst => dst.AcRecipientId,
					opt => opt.MapFrom(s => s.AcClerkName)
				)
				.ForMember(
					dst => dst.AcBuyerCostCenterId,
					opt => opt.MapFrom(s => s.AcBuyerCostCenterId)
				)
				.ForMember(
					dst => dst.AnNoBuyerCostCenter,
					opt => opt.MapFrom(s => s.AnNoBuyerCostCenter)
				)
				.ForMember(
					dst => dst.AcBuyerID,
					opt => opt.MapFrom(s => s.AcBuyerID)
				)
				.ForMember(
					dst => dst.AnNoBuyer,
					opt => opt.MapFrom(s => s.AnNoBuyer)
				)
				.ForMember(
					dst => dst.RefundDocument,
					opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty)
				)
				.ForMember(
					dst => dst.RefundDate,
					opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AdDocDate.ToDateWithTime(s.THeRefund.First().AdDocTime) : null)
				)
				.ForMember(
					dst => dst.IsFiskal,
					opt => opt.MapFrom(s => s.AcFiscStatus)
				)
				.ForMember(
					dst => dst.HasFiscal,
					opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false)
				)
				.ForMember(
					dst => dst.AnRoundDepositValue,
					opt => opt.MapFrom(s => s.AnRoundItem)
				)
				.ForMember(
					dst => dst.AnRoundDepositValueOc,
					opt => opt.MapFrom(s => s.AnRoundValue)
				)
				.ForMember(
					dst => dst.AnRoundTax,
					opt => opt.MapFrom(s => s.AnRoundValueOc)
				)
				.ForMember(
					dst => dst.AnRoundValue,
					opt => opt.MapFrom(s => s.AnRoundPrice)
				)
			    .ForMember(dest => dest.Key, opt => opt.MapFrom(s => s.AcKey))
			    .ForMember(dest => dest.KeyView, opt => opt.MapFrom(s => s.AcKeyView))
			    .ForMember(dest => dest.Clerk, opt => opt.MapFrom(s => s.AnClerk))
			    .ForMember(dest => dest.NoteClerk, opt => opt.MapFrom(s => s.AnNoteClerk))
			    .ForMember(dest => dest.ClerkName, opt => opt.MapFrom(s => s.AnClerkNavigation))
			    .ForMember(dest => dest.Consignee, opt => opt.MapFrom(s => s.AcConsignee))
			    .ForMember(dest => dest.ConsigneeName, opt => opt.MapFrom(s => s.AcConsigneeName2))
			    .ForMember(dest => dest.ConsigneeBySubj, opt => opt.MapFrom(s => s.AcConsigneeNavigation))
			    .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiver))
			    .ForMember(dest => dest.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName2))
			    .ForMember(dest => dest.ReceiverBySubj, opt => opt.MapFrom(s => s.AcReceiverNavigation))
			    .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
			    .ForMember(dest => dest.DeliveryDeadline, opt => opt.MapFrom(s => s.AdDeliveryDeadline))
			    .ForMember(dest => dest.DeliveryDate, opt => opt.MapFrom(s => s.AdDeliveryDate))
			    .ForMember(dest => dest.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
			    .ForMember(dest => dest.Dept, opt => opt.MapFrom(s => s.AcDept))
			    .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
			    .ForMember(dest => dest.DocTypeNavigation, opt => opt.MapFrom(s => s.AcDocTypeNavigation))
			    .ForMember(dest => dest.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
			    .ForMember(dest => dest.PayMethodNavigation, opt => opt.MapFrom(s => s.AcPayMethodNavigation))
			    .ForMember(dest => dest.DaysForValid, opt => opt.MapFrom(s => s.AnDaysForValid))
			    .ForMember(dest => dest.Summa, opt => opt.MapFrom(s => s.AnValue))
			    .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnHeOrder))
			    .ForMember(dest => dest.NumOrd, opt => opt.MapFrom(s => s.AnNumOrd))
			    .ForMember(dest => dest.DateDoc, opt => opt.MapFrom(s => s.AdDateDoc))
			    .ForMember(dest => dest.DateChange, opt => opt.MapFrom(s => s.AdDateChange))
			    .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
			    .ForMember(dest => dest.FxRate, opt => opt.MapFrom(s => s.AnFxRate))
			    .ForMember(dest => dest.RemainFi, opt => opt.MapFrom(s => s.AnRemainFi))
			    .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
			    .ForMember(dest => dest.CalcDiscPrc, opt => opt.MapFrom(s => s.AnCalcDiscPrc))
			    .ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
			    .ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))
			    .ForMember(dest => dest.Vat, opt => opt.MapFrom(s => s.AnVat))
			    .ForMember(dest => dest.ForPay, opt => opt.MapFrom(s => s.AnForPay))
			    .ForMember(dest => dest.CurrValue, opt => opt.MapFrom(s => s.AnCurrValue))
			    .ForMember(dest => dest.ParityPost, opt => opt.MapFrom(s => s.AcParityPost))
			    .ForMember(dest => dest.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
			    .ForMember(dest => dest.Delivery, opt => opt.MapFrom(s => s.AcDelivery))
			    .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
			    .ForMember(dest => dest.Note, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote)))
			    .ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
			    .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
			    .ForMember(dest => dest.StatusText, opt => opt.MapFrom(s => s.AcStatusNavigation != null ? s.AcStatusNavigation.AcName : string.Empty))
			    .ForMember(dest => dest.Doc1, opt => opt.MapFrom(s => s.AcDoc1))
			    .ForMember(dest => dest.DateDoc1, opt => opt.MapFrom(s => s.AdDateDoc1))
			    .ForMember(dest => dest.Doc2, opt => opt.MapFrom(s => s.AcDoc2))
			    .ForMember(dest => dest.DateDoc2, opt => opt.MapFrom(s => s.AdDateDoc2))
			    .ForMember(dest => dest.FiscStatus, opt => opt.MapFrom(s => s.AcFiscStatus == 1.ToString()))
			    .ForMember(dest => dest.Documents, opt => opt.MapFrom(s => s.LinkMnemoOrder != null && s.LinkMnemoOrder.Any()
                ? s.LinkMnemoOrder.Select(m => m.AnDocument)
                : null))
			    .ForMember(x => x.AcRefNo4, opt => opt.MapFrom(s => s.AcRefNo4))
			    .ForMember(x => x.DocTypeNote, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDefNote : null))
			    .ForMember(x => x.AcAutoInvoSerial, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcAutoInvoSerialNo=="T" : false))
			    .ForMember(x => x.AcIsObligCostDrv, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcIsObligCostDrv=="T" : false))
			    .ForMember(x => x.AnCalcSum, opt => opt.MapFrom(s => s.AnCalcSum))
			    .ForMember(x => x.TaxData, opt => opt.MapFrom(s => s.THeOrderItem != null && s.THeOrderItem.FirstOrDefault() != null && s.THeOrderItem.FirstOrDefault().AcVatCodeNavigation != null ? s.THeOrderItem.GroupBy(o => o.AcVatCodeNavigation.AcVatcode).Select(t => new PaInvoiceTaxData
            {
                TaxCode = t.Key,
                TaxValue = t.FirstOrDefault() != null ? (decimal)t.First().AnVat : (decimal)0,
                TaxName = t.FirstOrDefault() != null ? t.First().AcVatCodeNavigation.AcName : string.Empty,
                BaseAmount = t.Sum(item => item.AnPvvatbase.HasValue? item.AnPvvatbase.Value : 0),
                TaxAmount = t.Sum(item => item.AnPvvat.HasValue ? item.AnPvvat.Value : 0),
                PayAmount = t.Sum(item => item.AnPvforPay.HasValue ? item.AnPvforPay.Value : 0)
            }) : null));

			// Outgoing order back to the stored header. AcRetailSale is built from IsRetailSale
			// through BooleanHelper.BooleanToFlag. Totals, value, tax, rounding value, currency,
			// rate and seller are ignored here, so mapping onto an existing entity leaves those
			// stored values untouched.
			invoiceReceivedItemMap.ReverseMap()
				.ForMember(
					dst => dst.AcRetailSale,
					opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsRetailSale))
				)
				.ForMember(
					dst => dst.Note,
					opt => opt.MapFrom(s => s.Note)
				)
				.ForMember(
					dst => dst.AnTotal,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnValue,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnTax,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnRoundingValue,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AcCurrency,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AnRate,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.AcSeller,
					opt => opt.Ignore()
				);



			// Order line to outgoing line, with no reverse map registered. A null AcDept becomes
			// an empty AcResponsiblePersonID. VatRegion is empty unless both the VAT code and its
			// statement navigation are loaded. The discount members are not index-aligned:
			// Discount1 takes AnRebate and Discount takes AnRebate1, while Discount2 and Discount3
			// keep their numbers.
			var invoiceReceivedItemItemMap = CreateMap<VHeOrderItemIn, PaOrderItem>()
				.ForMember(
					dst => dst.Row,
					opt => opt.MapFrom(s => s.AnNo)
				)
				.ForMember(
					dst => dst.PosNote,
					opt => opt.MapFrom(s => s.AcNote)
				)
				.ForMember(
					dst => dst.Article,
					opt => opt.MapFrom(s => s.AcIdent)
				)
				.ForMember(
					dst => dst.ArticleName,
					opt => opt.MapFrom(s => s.AcName)
				)
				.ForMember(
					dst => dst.Qty,
					opt => opt.MapFrom(s => s.AnQty)
				)
				.ForMember(
					dst => dst.Um,
					opt => opt.MapFrom(s => s.AcUm)
				)
				.ForMember(
					dst => dst.PricePerUnit,
					opt => opt.MapFrom(s => s.AnPrice)
				)
				.ForMember(
					dst => dst.PricePerUnitRetail,
					opt => opt.MapFrom(s => s.AnRetailPrice)
				)
				.ForMember(
					dst => dst.ItemValue,
					opt => opt.MapFrom(s => s.AnForPay)
				)
				.ForMember(
					dst => dst.Discount1,
					opt => opt.MapFrom(s => s.AnRebate)
				)
				.ForMember(
					dst => dst.Discount,
					opt => opt.MapFrom(s => s.AnRebate1)
				)
				.ForMember(
					dst => dst.Discount2,
					opt => opt.MapFrom(s => s.AnRebate2)
				)
				.ForMember(
					dst => dst.Discount3,
					opt => opt.MapFrom(s => s.AnRebate3)
				)
				.ForMember(
					dst => dst.VatCode,
					opt => opt.MapFrom(s => s.AcVatcode)
				)
				.ForMember(
					dst => dst.Vat,
					opt => opt.MapFrom(s => s.AnVat)
				)
				.ForMember(
					dst => dst.TotalValue,
					opt => opt.MapFrom(s => s.AnValue)
				)
				.ForMember(
					dst => dst.Quantity,
					opt => opt.MapFrom(s => s.AnQtyDispDoc)
				)
				.ForMember(
					dst => dst.AnPkg,
					opt => opt.MapFrom(s => s.AnPackQty)
				)
				.ForMember(
					dst => dst.ItemDelivDate,
					opt => opt.MapFrom(s => s.AdDeliveryDeadline)
				)
				.ForMember(
					dst => dst.AcResponsiblePersonID,
					opt => opt.MapFrom(s => s.AcDept ?? string.Empty)
				)
				.ForMember(
					dst => dst.AcCostDrv,
					opt => opt.MapFrom(s => s.AcCostDrv)
				)
				.ForMember(
					dst => dst.VatRegion,
					opt => opt.MapFrom(s => s.AcVatCodeNavigation != null && s.AcVatCodeNavigation.AcStatementNavigation != null ? s.AcVatCodeNavigation.AcStatementNavigation.Acname : string.Empty)
				)
				.ForMember(
					dst => dst.NomenclatureDescription,
					opt => opt.MapFrom(s => s.AcNomenclDesc)
				)
				.ForMember(
					dst => dst.NomenclatureDescriptionExtended,
					opt => opt.MapFrom(s => s.AcNomenclDescEx)
				)
				.ForMember(
					dst => dst.GJMDescription,
					opt => opt.MapFrom(s => s.AcGJMDesc)
				)
				.ForMember(
					dst => dst.GJMCode,
					opt => opt.MapFrom(s => s.AcGJMCode)
				)
				.ForMember(
					dst => dst.UniversalProductCodeDescription,
					opt => opt.MapFrom(s => s.AcUniProdCodeDesc)
				)
				.ForMember(
					dst => dst.UniversalProductCode,
					opt => opt.MapFrom(s => s.AcUniProdCode)
				);
        }
    }
}

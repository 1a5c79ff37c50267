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
        public AutoMapperConfiguration()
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
				);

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

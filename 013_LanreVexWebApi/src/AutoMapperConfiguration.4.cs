using AutoMapper;
using AutoMapper.Execution;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
namespace LanreVex.WebApi
{
	public partial class AutoMapperConfiguration : Profile
	{
		/// <summary>
		/// Registers the sales-document maps. Most members copy a source column to a renamed
		/// contract property; the comments cover only members with null handling, formatting or a
		/// context requirement.
		/// </summary>
		public AutoMapperConfiguration()
		{
			// InvoiceNumber reads context.Items[Localization] and casts it to Localization.Code,
			// so every Map call for this pair must pass that item in its options; without it the
			// lookup throws, and a value of another type fails the cast. Jir falls back to an
			// empty string when the header or its fiscalisation record is missing, so unfiscalised
			// lines never yield null.
			CreateMap<THeMoveItem, PaMoveItem>().ForMember(d => d.Qty, s => s.MapFrom(s => s.AnQty))
				.ForMember(d => d.Name, s => s.MapFrom(s => s.AcName))
				.ForMember(d => d.Price, s => s.MapFrom(s => s.AnPrice))
				.ForMember(d => d.ItemNumber, s => s.MapFrom(s => s.AcIdent))
				.ForMember(d => d.Pvvatbase, s => s.MapFrom(s => s.AnPvvatbase))
				.ForMember(d => d.Pvforpay, s => s.MapFrom(s => s.AnPvforPay))
				.ForMember(d => d.Dept, s => s.MapFrom(s => s.AcDept))
				.ForMember(d => d.Qid, s => s.MapFrom(s => s.AnQid))
				.ForMember(d => d.Rebate1, s => s.MapFrom(s => s.AnRebate1))
				.ForMember(d => d.Note, s => s.MapFrom(s => s.AcNote))
				.ForMember(d => d.Vat, s => s.MapFrom(s => s.AnVat))
				.ForMember(d => d.Pvvat, s => s.MapFrom(s => s.AnPvvat))
				.ForMember(d => d.UM, s => s.MapFrom(s => s.AcUm))
				.ForMember(d => d.Jir, s => s.MapFrom(s => s.AcKeyNavigation != null && s.AcKeyNavigation.THeMoveFiscalisation != null ? s.AcKeyNavigation.THeMoveFiscalisation.AcJir : string.Empty))
				.ForMember(d => d.InvoiceNumber, opt => opt.MapFrom((s, dest, destMember, context) => Helpers.InvoiceHelper.FormatInvoiceNumber(s.AcKeyNavigation, (SELTATIX.Contracts.Enums.Localization.Code)context.Items[LanreVex.WebApiDomain.Enums.AutomapperOptVariables.Localization])))
				.ForMember(d => d.RetailPrice, s => s.MapFrom(s => s.AnRtprice))
				.ForMember(d => d.PvDiscount, s => s.MapFrom(s => s.AnPvdiscount))
				.ForMember(d => d.Rebate, s => s.MapFrom(s => s.AnRebate))
				.ForMember(d => d.THeMove, s => s.MapFrom(s => s.AcKeyNavigation));
			// InvoiceNumber takes the raw AcKey here, with no localized formatting, unlike the
			// line-item map; InvoiceNumberView carries the display key.
			CreateMap<VHeMove, PaMove>()
				.ForMember(d => d.InvoiceNumber, s => s.MapFrom(s => s.AcKey))
				.ForMember(d => d.InvoiceNumberView, s => s.MapFrom(s => s.AcKeyView))
				.ForMember(d => d.Date, s => s.MapFrom(s => s.AdDate))
				.ForMember(d => d.DateVAT, s => s.MapFrom(s => s.AdDateVAT))
				.ForMember(d => d.Dept, s => s.MapFrom(s => s.AcDept))
				.ForMember(d => d.DocType, s => s.MapFrom(s => s.AcDocType))
				.ForMember(d => d.Issuer, s => s.MapFrom(s => s.AcIssuer))
				.ForMember(d => d.Receiver, s => s.MapFrom(s => s.AcReceiver))
				.ForMember(d => d.Prsn3, s => s.MapFrom(s => s.AcPrsn3))
				.ForMember(d => d.Vat, s => s.MapFrom(s => s.AnVat))
				.ForMember(d => d.ForPay, s => s.MapFrom(s => s.AnForPay))
				.ForMember(d => d.Value, s => s.MapFrom(s => s.AnValue));
			// IsFiscalized is true only when the document type is loaded and its AcFiscalDocs
			// equals "T" exactly; a missing type or any other value gives false. AcReceiverName
			// falls back to an empty string when the receiver is missing, while AcVerifyStatusName
			// stays null.
			CreateMap<THeMove, WholesaleGridData>()
				.ForMember(d => d.AcKey, s => s.MapFrom(s => s.AcKey))
				.ForMember(d => d.AcKeyView, s => s.MapFrom(s => s.AcKeyView))
				.ForMember(d => d.AdDateDue, s => s.MapFrom(s => s.AdDateDue))
				.ForMember(d => d.AcDept, s => s.MapFrom(s => s.AcDept))
				.ForMember(d => d.AcWayOfSale, s => s.MapFrom(s => s.AcWayOfSale))
				.ForMember(d => d.AcDocType, s => s.MapFrom(s => s.AcDocType))
				.ForMember(d => d.AnForPay, s => s.MapFrom(s => s.AnForPay))
				.ForMember(d => d.AnCurrValue, s => s.MapFrom(s => s.AnCurrValue))
				.ForMember(d => d.AnValue, s => s.MapFrom(s => s.AnValue))
				.ForMember(d => d.AcReceiver, s => s.MapFrom(s => s.AcReceiver))
				.ForMember(d => d.AcReceiverName, s => s.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcName2 : string.Empty))
				.ForMember(d => d.AcDoc1, s => s.MapFrom(s => s.AcDoc1))
				.ForMember(d => d.AcDoc2, s => s.MapFrom(s => s.AcDoc2))
				.ForMember(d => d.AcCurrency, s => s.MapFrom(s => s.AcCurrency))
				.ForMember(d => d.AnVat, s => s.MapFrom(s => s.AnVat))
				.ForMember(d => d.AcVerifyStatus, s => s.MapFrom(s => s.AcVerifyStatus))
				.ForMember(d => d.AcVerifyStatusName, s => s.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
				.ForMember(d => d.IsFiscalized, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
				.ForMember(d => d.AcProtocol, s => s.MapFrom(s => s.AcProtocol))
				.ForMember(d => d.AcPrsn3, s => s.MapFrom(s => s.AcPrsn3))
				.ForMember(d => d.AcNameRealPurchaserLangage, s => s.MapFrom(s => s.AcPrsn3Navigation != null ? s.AcPrsn3Navigation.AcName2 != null ? s.AcPrsn3Navigation.AcName2.Trim() : string.Empty : string.Empty));
		}
	}
}

using AutoMapper;
using LanreVex.WebApi.Helpers;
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
		partial void MapSalesDocuments()
		{
			// AcKey takes the raw AcKey here, with no localized formatting, unlike the
			// line-item map; AcKeyView carries the display key.
			CreateMap<VHeMove, PaMove>(MemberList.Source)
				.ForMember(d => d.AcKey, s => s.MapFrom(s => s.AcKey))
				.ForMember(d => d.AcKeyView, s => s.MapFrom(s => s.AcKeyView))
				.ForMember(d => d.Date, s => s.MapFrom(s => s.AdDate))
				.ForMember(d => d.DateVAT, s => s.MapFrom(s => s.AdDateVAT))
				.ForMember(d => d.Department, s => s.MapFrom(s => s.AcDept))
				.ForMember(d => d.DocType, s => s.MapFrom(s => s.AcDocType))
				.ForMember(d => d.IssuerId, s => s.MapFrom(s => s.AcIssuer))
				.ForMember(d => d.ReceiverId, s => s.MapFrom(s => s.AcReceiver))
				.ForMember(d => d.ThirdPartyId, s => s.MapFrom(s => s.AcPrsn3))
				.ForMember(d => d.VAT, s => s.MapFrom(s => s.AnVat))
				.ForMember(d => d.PriceWithVAT, s => s.MapFrom(s => s.AnForPay))
				.ForMember(d => d.Price, s => s.MapFrom(s => s.AnValue));
			// A cash document linked to another (CashTransactionsController): the members of the
			// same names and the document type; its clerk and payment method are names, not the
			// user and method PaMove holds.
			CreateMap<CashRegDocument, PaMove>()
				.ForMember(d => d.DocType, s => s.MapFrom(s => s.DocumentType))
				.ForMember(d => d.Clerk, s => s.Ignore())
				.ForMember(d => d.PaymentMethod, s => s.Ignore())
				.IgnoreAllNonExisting();
			// IsFiscalized is true only when the document type is loaded and its AcFiscalDocs
			// equals "T" exactly; a missing type or any other value gives false. ReceiverName
			// falls back to an empty string when the receiver is missing, while StatusDisplay
			// stays null.
			CreateMap<THeMove, WholesaleGridData>()
				.ForMember(d => d.AcKey, s => s.MapFrom(s => s.AcKey))
				.ForMember(d => d.AcKeyDisplay, s => s.MapFrom(s => s.AcKeyView))
				.ForMember(d => d.DateDue, s => s.MapFrom(s => s.AdDateDue))
				.ForMember(d => d.Department, s => s.MapFrom(s => s.AcDept))
				.ForMember(d => d.WayOfSale, s => s.MapFrom(s => s.AcWayOfSale))
				.ForMember(d => d.DocType, s => s.MapFrom(s => s.AcDocType))
				.ForMember(d => d.PriceWithVAT, s => s.MapFrom(s => s.AnForPay))
				.ForMember(d => d.CurrencyValue, s => s.MapFrom(s => s.AnCurrValue))
				.ForMember(d => d.Price, s => s.MapFrom(s => s.AnValue))
				.ForMember(d => d.Receiver, s => s.MapFrom(s => s.AcReceiver))
				.ForMember(d => d.ReceiverName, s => s.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcName2 : string.Empty))
				.ForMember(d => d.Order, s => s.MapFrom(s => s.AcDoc1))
				.ForMember(d => d.OrderForm, s => s.MapFrom(s => s.AcDoc2))
				.ForMember(d => d.Currency, s => s.MapFrom(s => s.AcCurrency))
				.ForMember(d => d.VAT, s => s.MapFrom(s => s.AnVat))
				.ForMember(d => d.Status, s => s.MapFrom(s => s.AcVerifyStatus))
				.ForMember(d => d.StatusDisplay, s => s.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
				.ForMember(d => d.IsFiscalized, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
				.ForMember(d => d.Protocol, s => s.MapFrom(s => s.AcProtocol))
				.ForMember(d => d.ThirdPartyId, s => s.MapFrom(s => s.AcPrsn3))
				.ForMember(d => d.ThirdPartyName, s => s.MapFrom(s => s.AcPrsn3Navigation != null ? s.AcPrsn3Navigation.AcName2 != null ? s.AcPrsn3Navigation.AcName2.Trim() : string.Empty : string.Empty))
				.ForMember(d => d.Date, s => s.MapFrom(s => s.AdDate))
				.ForMember(d => d.InvoiceDate, s => s.MapFrom(s => s.AdDateInv))
				.IgnoreAllNonExisting();
		}
	}
}

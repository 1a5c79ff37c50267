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
		private void Maps4()
		{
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

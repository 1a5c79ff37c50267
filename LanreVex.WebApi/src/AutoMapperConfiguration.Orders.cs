using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi
{
	/// <summary>
	/// Класс для настройки маппинга объектов для AutoMapper
	/// </summary>
	public partial class AutoMapperConfiguration : Profile
	{
		/// <summary>
		/// Вызывается при создании нового объекта AutoMapper.
		/// Конфигурирует выполнение маппинга
		/// </summary>
		partial void MapOrders()
		{
			#region Journals

			#region PaOrder
			// Maps the raw order table. Members not named here go by AutoMapper's name matching.
			// CanFiscalize is true only when the document type is loaded and its AcFiscalDocs flag
			// is exactly "T". Any other value, or a missing document type, gives false. StatusName
			// is an empty string when the status navigation is not loaded, so the status
			// navigation and document type navigation must be included in the query for these
			// values to be filled.
			CreateMap<LanreVex.WebApiDomain.Models.THeOrder, LanreVex.WebApi.Contracts.PaOrder>(MemberList.None)
				.ForMember(dest => dest.DocTypeNavigation, opt => opt.MapFrom(s => s.AcDocTypeNavigation))
				.ForMember(dest => dest.PaymentMethodId, opt => opt.MapFrom(s => s.AcPayMethod))
				.ForMember(dest => dest.DaysForValid, opt => opt.MapFrom(s => s.AnDaysForValid))
				.ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
				.ForMember(dest => dest.CurrencyValue, opt => opt.MapFrom(s => s.AnCurrValue))
				.ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
				.ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))

				.ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
				.ForMember(dest => dest.VAT, opt => opt.MapFrom(s => s.AnVat))
				.ForMember(dest => dest.ForPay, opt => opt.MapFrom(s => s.AnForPay))
				.ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
				.ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
				.ForMember(dest => dest.StatusName, opt => opt.MapFrom(s => s.AcStatusNavigation != null ? s.AcStatusNavigation.AcName : String.Empty))
				.ForMember(dest => dest.FXRate, opt => opt.MapFrom(s => s.AnFxRate))
				.ForMember(dest => dest.Doc1, opt => opt.MapFrom(s => s.AcDoc1))
				.ForMember(dest => dest.Doc1Date, opt => opt.MapFrom(s => s.AdDateDoc1))
				.ForMember(dest => dest.Doc2, opt => opt.MapFrom(s => s.AcDoc2))
				.ForMember(dest => dest.Doc2Date, opt => opt.MapFrom(s => s.AdDateDoc2))
				.ForMember(dest => dest.WarehouseId, opt => opt.MapFrom(s => s.AcWarehouse))
				.ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
				.ForMember(dest => dest.Note, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote)))
				.ForMember(dest => dest.BuyerCostCenterId, opt => opt.MapFrom(s => s.AcBuyerCostCenterId))
				.ForMember(dest => dest.BuyerCostCenterIdDef, opt => opt.MapFrom(s => s.AnBuyerCostCenterIdDef))
				.ForMember(dest => dest.BuyerID, opt => opt.MapFrom(s => s.AcBuyerID))
				.ForMember(dest => dest.BuyerIdDef, opt => opt.MapFrom(s => s.AnBuyerIdDef))
				.ForMember(dest => dest.FiscalStatus, opt => opt.MapFrom(s => s.AcFiscStatus))
				.ForMember(dest => dest.CanFiscalize, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
				;

			#endregion
			#endregion
		}
	}
}

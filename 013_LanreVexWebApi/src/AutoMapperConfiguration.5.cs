using AutoMapper;
using LanreVex.WebApi.Biz;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using System;
using W = SELTATIX.Contracts.Item;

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
		partial void Maps5()
		{
			#region ProductInformation

			// TItSetUnit
			CreateMap<TItSetUnit, LanreVex.WebApi.Contracts.Item.UOM>()
				.ForMember(dest => dest.Key, opt => opt.MapFrom(s => s.AcKey))
				.ForMember(dest => dest.Abbreviation, opt => opt.MapFrom(s => s.AcAbbreviation))
				;

			// ReverseMap also registers UOM to RUOM, so one line covers both directions.
			CreateMap<W.RUOM, LanreVex.WebApi.Contracts.Item.UOM>()
				.ReverseMap()
				;

			#endregion

			#region ProductInformation

			// ReverseMap makes TItSetFirm to RCompany the direction that gets these options. So
			// Providers and TransactionObjects are left unset when a company is mapped from the
			// database entity.
			CreateMap<W.RCompany, TItSetFirm>().ReverseMap()
				.ForMember(dest => dest.Providers, opt => opt.Ignore())
				.ForMember(dest => dest.TransactionObjects, opt => opt.Ignore())
				;

			#endregion

			#region Journals

			#region PaOrder
			// Maps the raw order table. Members not named here go by AutoMapper's name matching.
			// FiscalDocs is true only when the document type is loaded and its AcFiscalDocs flag
			// is exactly "T". Any other value, or a missing document type, gives false. StatusView
			// is an empty string when the status navigation is not loaded, so the status
			// navigation and document type navigation must be included in the query for these
			// values to be filled.
			CreateMap<LanreVex.WebApiDomain.Models.THeOrder, LanreVex.WebApi.Contracts.PaOrder>()
				.ForMember(dest => dest.Fix, opt => opt.MapFrom(s => s.AcFix))
				.ForMember(dest => dest.DocTypeNavigation, opt => opt.MapFrom(s => s.AcDocTypeNavigation))
				.ForMember(dest => dest.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
				.ForMember(dest => dest.DaysForValid, opt => opt.MapFrom(s => s.AnDaysForValid))
				.ForMember(dest => dest.Summa, opt => opt.MapFrom(s => s.AnValue))
				.ForMember(dest => dest.Remainder, opt => opt.MapFrom(s => s.AnCurrValue))
				.ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
				.ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))

				.ForMember(dest => dest.TranscurrencyAcKey, opt => opt.MapFrom(s => s.AcCurrency))
				.ForMember(dest => dest.VatValue, opt => opt.MapFrom(s => s.AnVat))
				.ForMember(dest => dest.SumInPayment, opt => opt.MapFrom(s => s.AnForPay))
				.ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
				.ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
				.ForMember(dest => dest.StatusView, opt => opt.MapFrom(s => s.AcStatusNavigation != null ? s.AcStatusNavigation.AcName : String.Empty))
				.ForMember(dest => dest.ExchangeRate, opt => opt.MapFrom(s => s.AnFxRate))
				.ForMember(dest => dest.PurchaseDocNumber, opt => opt.MapFrom(s => s.AcDoc1))
				.ForMember(dest => dest.PurchaseDocDate, opt => opt.MapFrom(s => s.AdDateDoc1))
				.ForMember(dest => dest.SalesDocNumber, opt => opt.MapFrom(s => s.AcDoc2))
				.ForMember(dest => dest.SalesDocDate, opt => opt.MapFrom(s => s.AdDateDoc2))
				.ForMember(dest => dest.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
				.ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
				.ForMember(dest => dest.Note, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote)))
				.ForMember(dest => dest.PrintDateTime, opt => opt.MapFrom(s => s.AdDateTimePrint))
				.ForMember(dest => dest.BuyingCostCenter, opt => opt.MapFrom(s => s.AcBuyerCostCenterId))
				.ForMember(dest => dest.BuyingCostCenterDef, opt => opt.MapFrom(s => s.AnBuyerCostCenterIdDef))
				.ForMember(dest => dest.Buyer, opt => opt.MapFrom(s => s.AcBuyerID))
				.ForMember(dest => dest.BuyerDef, opt => opt.MapFrom(s => s.AnBuyerIdDef))
				.ForMember(dest => dest.FiscalState, opt => opt.MapFrom(s => s.AcFiscStatus))
				.ForMember(dest => dest.FiscalDocs, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
				;

			#endregion
			#endregion
		}
	}
}

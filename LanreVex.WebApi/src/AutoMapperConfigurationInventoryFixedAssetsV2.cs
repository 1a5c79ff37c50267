/*
 * Registers AutoMapper maps from the fixed-asset count header entity and its item entity to their
 * v2 contract types. The constructor runs both setup methods, so building this Profile adds both
 * maps. Each map copies the prefixed source fields onto the contract members one by one.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
	public class AutoMapperConfigurationInventoryFixedAssetsV2 : Profile
	{
		public AutoMapperConfigurationInventoryFixedAssetsV2()
		{
			// The two maps don't depend on each other, so their call order has no effect.
			InventoryFixedAssets();
			InventoryFixedAssetsItem();
		}

		private void InventoryFixedAssets()
		{
			CreateMap<THeFacount, InventoryFixedAssetsV2>()
				.ForMember(t => t.QId, s => s.MapFrom(x => x.AnQid))
				.ForMember(t => t.AcKey, s => s.MapFrom(x => x.AcKey))
				.ForMember(t => t.AcKeyView, s => s.MapFrom(x => x.AcKeyView))
				.ForMember(t => t.DocType, s => s.MapFrom(x => x.AcDocType))
				.ForMember(t => t.Date, s => s.MapFrom(x => x.AdDate))
				.ForMember(t => t.Type, s => s.MapFrom(x => x.AcType))
				.ForMember(t => t.Clerk1, s => s.MapFrom(x => x.AnClerk1))
				.ForMember(t => t.Clerk2, s => s.MapFrom(x => x.AnClerk2))
				.ForMember(t => t.Clerk3, s => s.MapFrom(x => x.AnClerk3))
				.ForMember(t => t.Status, s => s.MapFrom(x => x.AcLocked.FlagToBoolean() ? "P" : "N"))
				.IgnoreAllNonExisting();
		}

		private void InventoryFixedAssetsItem()
		{
			// LocationName becomes an empty string, not an error, when the location navigation is
			// null. Register converts the stored flag to a bool with FlagToBoolean.
			CreateMap<THeFacountItem, InventoryFixedAssetsItemV2>()
				.ForMember(t => t.QId, s => s.MapFrom(x => x.AnQid))
				.ForMember(t => t.AcKey, s => s.MapFrom(x => x.AcKey))
				.ForMember(t => t.InventoryNo, s => s.MapFrom(x => x.AcInventNum))
				.ForMember(t => t.Name, s => s.MapFrom(x => x.AcName))
				.ForMember(t => t.Type, s => s.MapFrom(x => x.AcType))
				.ForMember(t => t.Qty, s => s.MapFrom(x => x.AnQty))
				.ForMember(t => t.Note, s => s.MapFrom(x => x.AcNote))
				.ForMember(t => t.LocationId, s => s.MapFrom(x => x.AcLocId))
				.ForMember(t => t.LocationName, s => s.MapFrom(x => x.LocationNavigation != null ? x.LocationNavigation.AcName : string.Empty))
				.ForMember(t => t.Register, s => s.MapFrom(x => x.AcRegister.FlagToBoolean()))
				.ForMember(t => t.DeprecGrp, s => s.MapFrom(x => x.AcDeprecGrp))
				.ForMember(t => t.Classif, s => s.MapFrom(x => x.AcClassif))
				.ForMember(t => t.SetOf, s => s.MapFrom(x => x.AcSetOf));
		}
	}
}

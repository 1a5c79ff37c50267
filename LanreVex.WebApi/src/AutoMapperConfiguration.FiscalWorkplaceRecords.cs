using System.Linq;
using AutoMapper;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
		/// <summary>
		///     Development:
		///     Write only single map rule for each object type e.g. Event = > EventDTO
		///     Change ForMember  rules if a specific property of the object is different.
		///     For simple way of property mapping, consider to add it at the contracts design phase
		///     AutoMapper will use simple default rule to map two objects simply
		/// </summary>
		partial void MapFiscalWorkplaceRecords()
        {

			// Maps API contract to stored record. AcCloseType is "F" only when IsActive is exactly
			// true; false or null both store "Z". MobileType, WorkTime and TCRCode store an empty
			// string when null, while the other text fields pass null through unchanged. IsMobile
			// is converted by BooleanHelper.BooleanToFlag instead of being copied directly. Every
			// stored name is listed by hand because the stored and API names differ, so a new
			// column needs its own rule here.
			CreateMap<Contracts.PaFiscalWorkPlace, THeFiscalWorkPlace>()
				.ForMember
				(
					s => s.AnQid,
					opt => opt.MapFrom(s => s.QId)
				)
				.ForMember
				(
					s => s.AcMobile,
					opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsMobile))
				)
				.ForMember
				(
					s => s.AcCloseType,
					opt => opt.MapFrom(s => s.IsActive == true ? "F" : "Z")
				)
				.ForMember
				(
					s => s.AdStartDate,
					opt => opt.MapFrom(s => s.StartDate)
				)
				.ForMember
				(
					s => s.AcMobileType,
					opt => opt.MapFrom(s => s.MobileType ?? string.Empty)
				)
				.ForMember
				(
					s => s.AcDesc,
					opt => opt.MapFrom(s => s.Description)
				)
				.ForMember
				(
					s => s.AcNote,
					opt => opt.MapFrom(s => s.Note)
				)
				.ForMember
				(
					s => s.AcSpecPurpose,
					opt => opt.MapFrom(s => s.SpecialPurpose)
				)
				.ForMember
				(
					s => s.AnTimeOut,
					opt => opt.MapFrom(s => s.TimeOut)
				)
				.ForMember
				(
					s => s.AcStreet,
					opt => opt.MapFrom(s => s.Street)
				)
				.ForMember
				(
					s => s.AcHouseNo,
					opt => opt.MapFrom(s => s.HouseNumber)
				)
				.ForMember
				(
					s => s.AcHouseNoAdd,
					opt => opt.MapFrom(s => s.HouseNumberAdditional)
				)
				.ForMember
				(
					s => s.AcCity,
					opt => opt.MapFrom(s => s.City)
				)
				.ForMember
				(
					s => s.AcPost,
					opt => opt.MapFrom(s => s.Post)
				)
				.ForMember
				(
				  s => s.AcMunicip,
				  opt => opt.MapFrom(s => s.Municip)
				)
				.ForMember
				(
						s => s.AcCadastralNumber,
						opt => opt.MapFrom(s => s.CadastralNumber)
				   )
				.ForMember
				(
						s => s.AcCadastralBuildingNumber,
						opt => opt.MapFrom(s => s.CadastralBuildingNumber)
				)
				.ForMember
				(
						s => s.AcCadastralSectionNumber,
						opt => opt.MapFrom(s => s.CadastralSectionNumber)
				)
				.ForMember
				(
					s => s.AcOtherTypeWp,
					opt => opt.MapFrom(s => s.OtherType)
				)
				.ForMember
				(
					s => s.AcWorkTime,
					opt => opt.MapFrom(s => s.WorkTime != null ? s.WorkTime : string.Empty)
				)
				.ForMember
				(
					s => s.AcSpecPurpose,
					opt => opt.MapFrom(s => s.SpecialPurpose)
				)
				.ForMember
				(
					s => s.AdRegTime,
					opt => opt.MapFrom(s => s.RegTime)
				)
				.ForMember
				(
					s => s.AnClerk,
					opt => opt.MapFrom(s => s.Clerk)
				)
				.ForMember
				(
					s => s.AcENUCode,
					opt => opt.MapFrom(s => s.ENUCode)
				)
				.ForMember
				(
					s => s.AcVATCode,
					opt => opt.MapFrom(s => s.VATCode)
				)
				.ForMember
				(
					s => s.AcWorkPlaceCode,
					opt => opt.MapFrom(s => s.WorkPlaceCode)
				)
				.ForMember
				(
					s => s.AcERPCode,
					opt => opt.MapFrom(s => s.ERPCode)
				)
				.ForMember
				(
					s => s.AcERPDeveloperCode,
					opt => opt.MapFrom(s => s.ERPDeveloperCode)
				)
				.ForMember
				(
					s => s.AcENUType,
					opt => opt.MapFrom(s => s.ENUType)
				)
				.ForMember
				(
					s => s.AcTCRCode,
					opt => opt.MapFrom(s => s.TCRCode ?? string.Empty)
				)
				.IgnoreAllNonExisting()
				.ForMember(d => d.AdCloseDate, o => o.MapFrom(s => s.CloseDate))
				.ForMember(d => d.ClerkNavigation, o => o.Ignore())
				.ForMember(d => d.AcName, o => o.Ignore());

			// The fiscal device's and the tip fiscalisation's records, written from their contracts
			// (FiscalDeviceController's and MoveTipFiscalizationController's create and update): the
			// columns the contracts carry, as the maps back read them (the device's directories as
			// member helpers of AutoMapperConfiguration.MemberHelpers.cs write them).
			CreateMap<Contracts.PaFiscDevice, THeFiscDevice>(MemberList.None)
				.ForMember(d => d.AcBackupDir, MapFiscDeviceBackupDir)
				.ForMember(d => d.AcInputDir, MapFiscDeviceInputDir)
				.ForMember(d => d.AcOutputDir, MapFiscDeviceOutputDir);
			CreateMap<Contracts.MoveTipFiscalization, THeMoveTipFiscalisation>(MemberList.None)
				.ForMember(d => d.AnMoveQid, o => o.MapFrom(s => s.MoveQid))
				.ForMember(d => d.AnValue, o => o.MapFrom(s => s.Value))
				.ForMember(d => d.AcError, o => o.MapFrom(s => s.Error))
				.ForMember(d => d.AcFiscalised, o => o.MapFrom(s => BooleanHelper.BooleanToFlag(s.Fiscalised)))
				.ForMember(d => d.AcPayMethod, o => o.MapFrom(s => s.PayMethod))
				.ForMember(d => d.AcType, o => o.MapFrom(s => s.Type))
				.ForMember(d => d.AnPercent, o => o.MapFrom(s => s.Percent));

			// TaskId is the AnTaskInstId of the last item in LinkDocumentsWF, taken in
			// the collection's own enumeration order. A null or empty collection gives null rather
			// than throwing, so callers must accept a result with no workflow instance.
			CreateMap<TMnDocuments, Contracts.PaDocumentCreateResult>()
				.ForMember
				(
					s => s.AcKey,
					opt => opt.MapFrom(s => s.AcKey)
				)
				.ForMember
				(
					s => s.TaskId,
					opt => opt.MapFrom(s => s.LinkDocumentsWF != null && s.LinkDocumentsWF.Any() ? s.LinkDocumentsWF.Last().AnTaskInstId : (int?)null)
				)
				.ForMember
				(
					s => s.Id,
					opt => opt.MapFrom(s => s.AnQid)
				)
				.ForMember(d => d.AttachmentPaasErrors, o => o.Ignore())
				.ForMember(d => d.Error, o => o.Ignore())
				.ForMember(d => d.DocumentStorage, o => o.Ignore());

			// Builds one journal line from a cash register entry and its yearly number record.
			// Type, value, year and number come from CashReg, while the shown number and document
			// date come from CashRegDocYearNo. DocTypeName is empty when the related document
			// type is not attached, for example when it was not loaded with the query.
			CreateMap<CashRegDocYearDto, Contracts.PaCashRegJournal>()
				.ForMember
				(
					s => s.DocType,
					opt => opt.MapFrom(s => s.CashReg.Acdoctype)
				)
				.ForMember
				(
					s => s.YearNoDocType,
					opt => opt.MapFrom(s => s.CashRegDocYearNo.AcDocTypeView)
				)
				.ForMember
				(
					s => s.DocTypeName,
					opt => opt.MapFrom(s => s.CashReg.AcdoctypeNavigation != null ? s.CashReg.AcdoctypeNavigation.AcName : string.Empty )
				)
				.ForMember
				(
					s => s.Finished,
					opt => opt.MapFrom(s => s.CashRegDocYearNo.AdTimeIns)
				)
				.ForMember
				(
					s => s.Amount,
					opt => opt.MapFrom(s => s.CashReg.Anvalue)
				)
				.ForMember
				(
					s => s.Year,
					opt => opt.MapFrom(s => s.CashReg.AnDocYear)
				)
				.ForMember
				(
					s => s.DocNumber,
					opt => opt.MapFrom(s => s.CashReg.AnDocNo)
				)
				.ForMember(d => d.DocTypeView, o => o.Ignore())
				.ForMember(d => d.PaymentType, o => o.Ignore())
				.ForMember(d => d.Subject, o => o.MapFrom(s => s.CashReg.Acsubject))
				.ForMember(d => d.JournalId, o => o.MapFrom(s => s.CashReg.Ackey))
				.ForMember(d => d.JournalIdView, o => o.MapFrom(s => s.CashReg.AckeyView));
		}
	}
}

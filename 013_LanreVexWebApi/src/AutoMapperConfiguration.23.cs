using System.Linq;
using AutoMapper;
using LanreVex.WebApi.ContractToDomainBinder;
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
		private void Maps23()
        {

			// Maps API contract to stored record. Anactive is "F" only when IsActive is exactly
			// true; false or null both store "Z". MobileType, WorkTime and TCRCode store an empty
			// string when null, while the other text fields pass null through unchanged. IsMobile
			// is converted by BooleanHelper.BooleanToFlag instead of being copied directly. Every
			// stored name is listed by hand because the stored and API names differ, so a new
			// column needs its own rule here.
			CreateMap<Contracts.PaFiscalWorkPlace, THeFiscalWorkPlace>()
				.ForMember
				(
					s => s.Anqid,
					opt => opt.MapFrom(s => s.QId)
				)
				.ForMember
				(
					s => s.Anmobile,
					opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsMobile))
				)
				.ForMember
				(
					s => s.Anactive,
					opt => opt.MapFrom(s => s.IsActive == true ? "F" : "Z")
				)
				.ForMember
				(
					s => s.Anstartdate,
					opt => opt.MapFrom(s => s.StartDate)
				)
				.ForMember
				(
					s => s.Anmobiletype,
					opt => opt.MapFrom(s => s.MobileType ?? string.Empty)
				)
				.ForMember
				(
					s => s.Description,
					opt => opt.MapFrom(s => s.Description)
				)
				.ForMember
				(
					s => s.Note,
					opt => opt.MapFrom(s => s.Note)
				)
				.ForMember
				(
					s => s.Anpurpose,
					opt => opt.MapFrom(s => s.SpecialPurpose)
				)
				.ForMember
				(
					s => s.Antimeout,
					opt => opt.MapFrom(s => s.TimeOut)
				)
				.ForMember
				(
					s => s.Anstreet,
					opt => opt.MapFrom(s => s.Street)
				)
				.ForMember
				(
					s => s.Ananumher,
					opt => opt.MapFrom(s => s.HouseNumber)
				)
				.ForMember
				(
					s => s.Ananumheradd,
					opt => opt.MapFrom(s => s.HouseNumberAdditional)
				)
				.ForMember
				(
					s => s.Ancity,
					opt => opt.MapFrom(s => s.City)
				)
				.ForMember
				(
					s => s.Anztpost,
					opt => opt.MapFrom(s => s.Post)
				)
				.ForMember
				(
				  s => s.Anmunicip,
				  opt => opt.MapFrom(s => s.Municip)
				)
				.ForMember
				(
						s => s.Ankatastcislo,
						opt => opt.MapFrom(s => s.CadastralNumber)
				   )
				.ForMember
				(
						s => s.Ankatastcisloparc,
						opt => opt.MapFrom(s => s.CadastralBuildingNumber)
				)
				.ForMember
				(
						s => s.Ankatuze,
						opt => opt.MapFrom(s => s.CadastralSectionNumber)
				)
				.ForMember
				(
					s => s.Anokres,
					opt => opt.MapFrom(s => s.OtherType)
				)
				.ForMember
				(
					s => s.Antimelist,
					opt => opt.MapFrom(s => s.WorkTime != null ? s.WorkTime : string.Empty)
				)
				.ForMember
				(
					s => s.Anpurpose,
					opt => opt.MapFrom(s => s.SpecialPurpose)
				)
				.ForMember
				(
					s => s.Adregtime,
					opt => opt.MapFrom(s => s.RegTime)
				)
				.ForMember
				(
					s => s.Anclerkid,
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
				);

			// WorkflowInstance is the AnTaskInstId of the last item in LinkDocumentsWF, taken in
			// the collection's own enumeration order. A null or empty collection gives null rather
			// than throwing, so callers must accept a result with no workflow instance.
			CreateMap<TMnDocuments, Contracts.PaDocumentCreateResult>()
				.ForMember
				(
					s => s.Code,
					opt => opt.MapFrom(s => s.AcKey)
				)
				.ForMember
				(
					s => s.WorkflowInstance,
					opt => opt.MapFrom(s => s.LinkDocumentsWF != null && s.LinkDocumentsWF.Any() ? s.LinkDocumentsWF.Last().AnTaskInstId : (int?)null)
				)
				.ForMember
				(
					s => s.Qid,
					opt => opt.MapFrom(s => s.AnQid)
				);

			// Builds one journal line from a cash register entry and its yearly number record.
			// Type, value, year and number come from CashReg, while the shown number and document
			// date come from CashRegDocYearNo. CashRegisterName is empty when the related document
			// type is not attached, for example when it was not loaded with the query.
			CreateMap<CashRegDocYearDto, Contracts.PaCashRegJournal>()
				.ForMember
				(
					s => s.CashRegisterTypeCode,
					opt => opt.MapFrom(s => s.CashReg.Acdoctype)
				)
				.ForMember
				(
					s => s.DocYearNo,
					opt => opt.MapFrom(s => s.CashRegDocYearNo.AcDocTypeView)
				)
				.ForMember
				(
					s => s.CashRegisterName,
					opt => opt.MapFrom(s => s.CashReg.AcdoctypeNavigation != null ? s.CashReg.AcdoctypeNavigation.AcName : string.Empty )
				)
				.ForMember
				(
					s => s.DocumentDate,
					opt => opt.MapFrom(s => s.CashRegDocYearNo.AdTimeIns)
				)
				.ForMember
				(
					s => s.Value,
					opt => opt.MapFrom(s => s.CashReg.Anvalue)
				)
				.ForMember
				(
					s => s.DocYear,
					opt => opt.MapFrom(s => s.CashReg.AnDocYear)
				)
				.ForMember
				(
					s => s.DocNumber,
					opt => opt.MapFrom(s => s.CashReg.AnDocNo)
				);
		}
	}
}

using AutoMapper;
using LanreVex.Infrastructure;
using LanreVex.Repository.Repositories;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Automapper configuration
    /// </summary>
    public partial class AutoMapperPOCConfiguration : Profile
    {

        /// <summary>
        /// AutoMapperConfiguration
        /// </summary>
        private void Maps5()
        {
            #region Documents


            // Исходящие счета
            CreateMap<VPaSetDocType, DocumentsDocType>()
                .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.AcDocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
                .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.AnClassificationId))
                .ForMember(dest => dest.AcTypeDesc, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcTypeDesc.Trim() : string.Empty))
                .ForMember(dest => dest.RussianTypeCode, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcType.Trim() : string.Empty))
                .ForMember(m => m.Id, opt => opt.MapFrom(m => m.DocType))
                .ForMember(m => m.DocTypeView, opt => opt.MapFrom(m => m.ViewValue))
                .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name))
                .ForMember(m => m.Classification, opt => opt.MapFrom(m => m.SetAsCl))
                .ForMember(m => m.ClassificationName, opt => opt.MapFrom(m => m.SetAsClView))
                .ForMember(m => m.ClassificationType, opt => opt.MapFrom(m => m.SetAsClType));

				#endregion

				#region WorkersDto
				// Builds the name as "first last" from trimmed parts, e.g. " Ann " and "Lee" give
				// "Ann Lee"; only when both parts trim to empty does it fall back to AcWorker. If
				// only one part is set, the result is that part alone, with the joining space
				// trimmed away. Both AcName and AcSurname must be non-null here, because Trim is
				// called on each before any check.
				CreateMap<VPaSysUsersSelect, ReceivedBillClerkDto>()
	                .ForMember(dest => dest.AnUserId, opt => opt.MapFrom(s => s.AnUserId))
	                .ForMember(dest => dest.FullName, opt => opt.MapFrom(s => string.IsNullOrEmpty(string.Format("{0} {1}", s.AcName.Trim(), s.AcSurname.Trim()).Trim()) ? s.AcWorker : string.Format("{0} {1}", s.AcName.Trim(), s.AcSurname.Trim()).Trim()))
				    .ForMember(dest => dest.InnerId, opt => opt.MapFrom((src, dest) => src.UserInnerId))
				    .ForMember(dest => dest.UserName, opt => opt.MapFrom((src, dest) => src.UserName))
				    .ForMember(m => m.ClerkId, opt => opt.MapFrom(m => m.SysuAcKey))
				    .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name));

            #endregion
        }
    }
}

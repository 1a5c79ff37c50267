/*
 * Registers AutoMapper maps from two source models to API contract types inside one partial method
 * of the profile. Document types copy their id, view, name and classification id directly. The
 * classification's description and type are trimmed when its navigation object is present, and
 * become empty strings otherwise.
 */
using AutoMapper;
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
        partial void MapDocumentTypesAndClerks()
        {
            #region Documents


            // Исходящие счета
            CreateMap<VPaSetDocType, DocumentsDocType>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.DocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Classification, opt => opt.MapFrom(s => s.AnClassificationId))
                .ForMember(dest => dest.ClassificationName, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcTypeDesc.Trim() : string.Empty))
                .ForMember(dest => dest.ClassificationType, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcType.Trim() : string.Empty));

				#endregion

				#region WorkersDto
				// The clerk's full name is the trimmed first and last names joined by a space, for
				// example " Ana " and "Lee" give "Ana Lee". When both are blank, the joined " "
				// trims to empty and AcWorker is used instead.
				CreateMap<VPaSysUsersSelect, ReceivedBillClerkDto>()
	                .ForMember(dest => dest.AnUserId, opt => opt.MapFrom(s => s.AnUserId))
	                .ForMember(dest => dest.FullName, opt => opt.MapFrom(s => string.IsNullOrEmpty(string.Format("{0} {1}", s.AcName.Trim(), s.AcSurname.Trim()).Trim()) ? s.AcWorker : string.Format("{0} {1}", s.AcName.Trim(), s.AcSurname.Trim()).Trim()));

            #endregion
        }
    }
}

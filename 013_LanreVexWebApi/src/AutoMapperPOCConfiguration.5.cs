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
        public AutoMapperPOCConfiguration()
        {
            #region Documents

            // Maps a document type for received invoices. The public AcDocType is taken from
            // AcDocTypeView, not from AcDocType. The link type fields carry the link document
            // names, with null turned into an empty string. AcLinkDocName1 and AcLinkDocName2 are
            // copied as they are, so they may still be null. Yes/no flags go through
            // BooleanHelper.FlagToBoolean, so flag values arrive as booleans. The rounding,
            // classification and issuer fields are passed through unchanged.
            CreateMap<VPaSetDocType, ReceivedBillDocType>()
                .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.AcDocTypeView))
                .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.AcReceiver, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(dest => dest.AcPayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(dest => dest.AcLinkDocType1, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcLinkDocName1) ? string.Empty : s.AcLinkDocName1))
                .ForMember(dest => dest.AcLinkDocType2, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcLinkDocName2) ? string.Empty : s.AcLinkDocName2))
                .ForMember(dest => dest.AcLinkDocName1, opt => opt.MapFrom(s => s.AcLinkDocName1))
                .ForMember(dest => dest.AcLinkDocName2, opt => opt.MapFrom(s => s.AcLinkDocName2))
                .ForMember(dest => dest.AcName3, opt => opt.MapFrom(s => s.AcName3))
                .ForMember(dest => dest.AcIssuerName, opt => opt.MapFrom(s => s.AcIssuerName))
                .ForMember(dest => dest.AcDept, opt => opt.MapFrom(s => s.AcDept))

                .ForMember(dest => dest.AcIsObligDept, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept)))
                .ForMember(dest => dest.IsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
                .ForMember(dest => dest.AcIsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv)))
                .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
                .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
                .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))

                // Доп округление.
                .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.AnClassificationId))
                .ForMember(dest => dest.AcChkIdentDpl, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl)))
                .ForMember(dest => dest.AnRoundT, opt => opt.MapFrom(s => s.AnRoundT))
                .ForMember(dest => dest.AnRoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
                .ForMember(dest => dest.AnRoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
                .ForMember(dest => dest.AnRoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
                .ForMember(dest => dest.AnRoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
                .ForMember(dest => dest.AcIssuer, opt => opt.MapFrom(s => s.AcIssuer));

            // Исходящие счета
            CreateMap<VPaSetDocType, DocumentsDocType>()
                .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.AcDocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
                .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.AnClassificationId))
                .ForMember(dest => dest.AcTypeDesc, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcTypeDesc.Trim() : string.Empty))
                .ForMember(dest => dest.RussianTypeCode, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcType.Trim() : string.Empty));

				#endregion

				#region WorkersDto
				// Builds the name as "first last" from trimmed parts, e.g. " Ann " and "Lee" give
				// "Ann Lee"; only when both parts trim to empty does it fall back to AcWorker. If
				// only one part is set, the result is that part alone, with the joining space
				// trimmed away. Both AcName and AcSurname must be non-null here, because Trim is
				// called on each before any check.
				CreateMap<VPaSysUsersSelect, ReceivedBillClerkDto>()
	                .ForMember(dest => dest.AnUserId, opt => opt.MapFrom(s => s.AnUserId))
	                .ForMember(dest => dest.FullName, opt => opt.MapFrom(s => string.IsNullOrEmpty(string.Format("{0} {1}", s.AcName.Trim(), s.AcSurname.Trim()).Trim()) ? s.AcWorker : string.Format("{0} {1}", s.AcName.Trim(), s.AcSurname.Trim()).Trim()));

	            // Copies a delivered line item with its excise data one field to one field, with
	            // no conversion. Quantity, price, rebate, VAT base and stock price values keep the
	            // source values exactly, and nothing is rounded here.
	            CreateMap<MoveItemWithExcise, ReceivedBillIdentDto>()
	                .ForMember(dest => dest.AnNo, opt => opt.MapFrom(s => s.AnNo))
	                .ForMember(dest => dest.AnQid, opt => opt.MapFrom(s => s.AnQid))
	                .ForMember(dest => dest.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
	                .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
	                .ForMember(dest => dest.AnQty, opt => opt.MapFrom(s => s.AnQty))
	                .ForMember(dest => dest.AcUm, opt => opt.MapFrom(s => s.AcUm))
	                .ForMember(dest => dest.AnPrice, opt => opt.MapFrom(s => s.AnPrice))
	                .ForMember(dest => dest.AnRebate1, opt => opt.MapFrom(s => s.AnRebate1))
	                .ForMember(dest => dest.AcVatcode, opt => opt.MapFrom(s => s.AcVatcode))
	                .ForMember(dest => dest.AnStockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
	                .ForMember(dest => dest.AnPvocvatbase, opt => opt.MapFrom(s => s.AnPvocvatbase))
	                .ForMember(dest => dest.AnPvocincVat, opt => opt.MapFrom(s => s.AnPvocincVat))
	                .ForMember(dest => dest.AnPvvatbase, opt => opt.MapFrom(s => s.AnPvvatbase));
            #endregion
        }
    }
}

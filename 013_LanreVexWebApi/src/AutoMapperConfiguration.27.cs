using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper mapping configuration for DAL contracts to WebApi Contracts conversion
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    #region Constructor

    /// <summary>
    /// Configures all of the mappings
    /// </summary>
    private void Maps27()
    {
        // Asset view rows map field for field onto the asset contract.
        this.CreateMap<VHeFabase, PaFaBase>()
            .ForMember(pafase => pafase.AcName, opt => opt.MapFrom(s => s.AcName))
            .ForMember(pafase => pafase.AcType, opt => opt.MapFrom(s => s.AcType))
            .ForMember(pafase => pafase.AcTypeSpec, opt => opt.MapFrom(s => s.AcTypeSpec))
            .ForMember(pafase => pafase.AcCarRegNo, opt => opt.MapFrom(s => s.AcCarRegNo))
            .ForMember(pafase => pafase.AcTaxDeductible, opt => opt.MapFrom(s => s.AcTaxDeductible))
            .ForMember(pafase => pafase.AcActive, opt => opt.MapFrom(s => s.AcActive));

        // Payment reference templates keep only code, name and control value.
        this.CreateMap<VHeSetPayRefTemplate, PaSetPayRefTemplate>()
            .ForMember(contract => contract.AcCode,         opt => opt.MapFrom(s => s.AcCode))
            .ForMember(contract => contract.AcName,         opt => opt.MapFrom(s => s.AcName))
            .ForMember(contract => contract.AcControl,      opt => opt.MapFrom(s => s.AcControl));

        // Announcement text, type and start date come from the linked announcement record. When
        // that link is null, text fields map to an empty string and the start date to null, so a
        // site row without its announcement still maps. AnAlreadyRead is true exactly when a read
        // date has been stored.
        this.CreateMap<TRaAnnouncementWebSite, PaAnnouncement>()
            .ForMember(pafase => pafase.AcTitle,     opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcTitle     : string.Empty))
            .ForMember(pafase => pafase.AcBody,      opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcText      : string.Empty))
            .ForMember(pafase => pafase.AcType,      opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcType      : string.Empty))
            .ForMember(pafase => pafase.AdStartDate, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AdStartDate : null))
            .ForMember(pafase => pafase.AnAlreadyRead, opt => opt.MapFrom(s => s.AdReadDate != null));


        // Subject rows copy their descriptive, classification and creation fields one to one.
        this.CreateMap<THeSetSubj, PaSetSubj>()
            .ForMember(pafase => pafase.AcCode,      opt => opt.MapFrom(s => s.AcCode))
            .ForMember(pafase => pafase.AcName,      opt => opt.MapFrom(s => s.AcName))
            .ForMember(pafase => pafase.AcDesc,      opt => opt.MapFrom(s => s.AcDesc))
            .ForMember(pafase => pafase.AcObj,       opt => opt.MapFrom(s => s.AcObj))
            .ForMember(pafase => pafase.AcType,      opt => opt.MapFrom(s => s.AcType))
            .ForMember(pafase => pafase.AcTypeDesc,  opt => opt.MapFrom(s => s.AcTypeDesc))
            .ForMember(pafase => pafase.AcControl,   opt => opt.MapFrom(s => s.AcControl))
            .ForMember(pafase => pafase.AcCondition, opt => opt.MapFrom(s => s.AcCondition))
            .ForMember(pafase => pafase.AcRange,     opt => opt.MapFrom(s => s.AcRange))
            .ForMember(pafase => pafase.AdCreateTime,opt => opt.MapFrom(s => s.AdCreateTime))
            ;

        // Only the validity end date and serial number are set explicitly, under the contract's
        // own names.
        this.CreateMap<TPaCertificates, CertificateData>()
            .ForMember(c => c.ExpirationDate, opt => opt.MapFrom(s => s.AdDateValidTo))
            .ForMember(c => c.CertificateNumber, opt => opt.MapFrom(s => s.AcSerialNumber));
        
        // Sites carry their identifier across explicitly.
        this.CreateMap<TRaMasterComSite, Site>()
            .ForMember(c => c.SiteId, opt => opt.MapFrom(s => s.SiteId));

        // The receiver is the worker on the first related calculation-sum row. A null collection
        // yields an empty string, so AcReceiver depends on THrSlryCalcSum being loaded with the
        // preparation.
        this.CreateMap<THrSlryPrep, PaSlryPrep>()
            .ForMember(c => c.AcName,         opt => opt.MapFrom(s => s.AcName))
            .ForMember(c => c.AdPaymentDate,  opt => opt.MapFrom(s => s.AdPaymentDate))
            .ForMember(c => c.AdDateCalc,     opt => opt.MapFrom(s => s.AdDateCalc))
            .ForMember(c => c.AcPeriod,       opt => opt.MapFrom(s => s.AcPeriod))
            .ForMember(c => c.AcPosted,       opt => opt.MapFrom(s => s.AcPosted))
            .ForMember(c => c.AcReceiver,     opt => opt.MapFrom(s => s.THrSlryCalcSum != null ? s.THrSlryCalcSum.FirstOrDefault().AcWorker : string.Empty))
            ;

        // The function group is taken from the report's EntityName column; the permission flags
        // are copied unchanged.
        this.CreateMap<PPaAllAuthorizationReport, PaAuthorization>()
            .ForMember(c => c.AcFunction,          opt => opt.MapFrom(s => s.AcFunction))
            .ForMember(c => c.AcFunctionGroup,     opt => opt.MapFrom(s => s.EntityName))
            .ForMember(c => c.AcLicences,          opt => opt.MapFrom(s => s.AcLicences))
            .ForMember(c => c.AnPermisssionSelect, opt => opt.MapFrom(s => s.AnPermisssionSelect))
            .ForMember(c => c.AnPermissionUpdate,  opt => opt.MapFrom(s => s.AnPermissionUpdate))
            ;

        // Received-bill update data feeds the invoice-create contract under different names:
        // ReceivingWarehouse becomes AcWarehouse, TakeoverDate becomes TakeDate, and the bill
        // number becomes AcName.
        this.CreateMap<ReceivedBillUpdateData, InvoiceCreateData>()
            .ForMember(c => c.AcWarehouse, opt => opt.MapFrom(s => s.ReceivingWarehouse))
            .ForMember(c => c.SupplierId, opt => opt.MapFrom(s => s.SupplierId))
            .ForMember(c => c.TakeDate, opt => opt.MapFrom(s => s.TakeoverDate))
            .ForMember(c => c.AcName, opt => opt.MapFrom(s => s.BillNumber))
            .ForMember(c => c.IssueDate, opt => opt.MapFrom(s => s.IssueDate))
            ;
    }

    #endregion
}

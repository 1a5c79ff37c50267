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
    partial void MapAssetBasesAnnouncementsAndSalaries()
    {
        // Asset view rows map field for field onto the asset contract.
        this.CreateMap<VHeFabase, PaFaBase>()
            .ForMember(pafase => pafase.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(pafase => pafase.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(pafase => pafase.TypeSpec, opt => opt.MapFrom(s => s.AcTypeSpec))
            .ForMember(pafase => pafase.CarReg, opt => opt.MapFrom(s => s.AcCarRegNo))
            .ForMember(pafase => pafase.TaxDeductable, opt => opt.MapFrom(s => s.AcTaxDeductible))
            .ForMember(pafase => pafase.Active, opt => opt.MapFrom(s => s.AcActive));

        // Payment reference templates keep only code, name and control value.
        this.CreateMap<VHeSetPayRefTemplate, PaSetPayRefTemplate>()
            .ForMember(contract => contract.Code,        opt => opt.MapFrom(s => s.AcCode))
            .ForMember(contract => contract.Name,        opt => opt.MapFrom(s => s.AcName))
            .ForMember(contract => contract.Control,     opt => opt.MapFrom(s => s.AcControl));

        // Announcement text, type and start date come from the linked announcement record. When
        // that link is null, text fields map to an empty string and the start date to null, so a
        // site row without its announcement still maps. IsRead is true exactly when a read
        // date has been stored.
        this.CreateMap<TRaAnnouncementWebSite, PaAnnouncement>()
            .ForMember(pafase => pafase.Title,    opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcTitle     : string.Empty))
            .ForMember(pafase => pafase.Text,     opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcText      : string.Empty))
            .ForMember(pafase => pafase.Type,      opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcType      : string.Empty))
            .ForMember(pafase => pafase.StartDate, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AdStartDate : null))
            .ForMember(pafase => pafase.IsRead, opt => opt.MapFrom(s => s.AdReadDate != null));


        // Only the validity end date and serial number are set explicitly, under the contract's
        // own names.
        this.CreateMap<TPaCertificates, CertificateData>()
            .ForMember(c => c.Expiry, opt => opt.MapFrom(s => s.AdDateValidTo))
            .ForMember(c => c.SerialNumber, opt => opt.MapFrom(s => s.AcSerialNumber));
        
        // Sites carry their identifier across explicitly.
        this.CreateMap<TRaMasterComSite, Site>()
            .ForMember(c => c.Id, opt => opt.MapFrom(s => s.SiteId));

        // The receiver is the worker on the first related calculation-sum row. A null collection
        // yields an empty string, so Worker depends on THrSlryCalcSum being loaded with the
        // preparation.
        this.CreateMap<THrSlryPrep, PaSlryPrep>()
            .ForMember(c => c.Name,        opt => opt.MapFrom(s => s.AcName))
            .ForMember(c => c.PaymentDate, opt => opt.MapFrom(s => s.AdPaymentDate))
            .ForMember(c => c.CalcDate,    opt => opt.MapFrom(s => s.AdDateCalc))
            .ForMember(c => c.Period,      opt => opt.MapFrom(s => s.AcPeriod))
            .ForMember(c => c.Posted,      opt => opt.MapFrom(s => s.AcPosted))
            .ForMember(c => c.Worker,    opt => opt.MapFrom(s => s.THrSlryCalcSum != null ? s.THrSlryCalcSum.FirstOrDefault().AcWorker : string.Empty))
            ;

        // The function group (Description) is taken from the report's EntityName column; the
        // permission flags are copied unchanged.
        this.CreateMap<PPaAllAuthorizationReport, PaAuthorization>()
            .ForMember(c => c.Authorization,         opt => opt.MapFrom(s => s.AcFunction))
            .ForMember(c => c.Description,    opt => opt.MapFrom(s => s.EntityName))
            .ForMember(c => c.Licenses,         opt => opt.MapFrom(s => s.AcLicences))
            .ForMember(c => c.Read, opt => opt.MapFrom(s => s.AnPermisssionSelect))
            .ForMember(c => c.Write, opt => opt.MapFrom(s => s.AnPermissionUpdate))
            ;

        // Received-bill update data feeds the invoice-create contract under different names:
        // ReceivingWarehouse becomes the receiver, the supplier the issuer, and the issue date the
        // invoice date; UpdateReceivedBill writes the rest right after.
        this.CreateMap<ReceivedBillUpdateData, InvoiceCreateData>(MemberList.None)
            .ForMember(c => c.Receiver, opt => opt.MapFrom(s => s.ReceivingWarehouse))
            .ForMember(c => c.Issuer, opt => opt.MapFrom(s => s.SupplierId))
            .ForMember(c => c.TakeoverDate, opt => opt.MapFrom(s => s.TakeoverDate))
            .ForMember(c => c.InvoiceDate, opt => opt.MapFrom(s => s.IssueDate))
            ;
    }

    #endregion
}

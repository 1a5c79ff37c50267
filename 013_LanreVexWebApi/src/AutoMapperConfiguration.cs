namespace LanreVex.WebApi;

using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

public partial class AutoMapperConfiguration : Profile
{


    public AutoMapperConfiguration()
    {

        CreateMap<VPaSetDocType, DocumentType>()
            .ForMember(
            opt => opt.Code,
            opt => opt.MapFrom(s => s.AcDocType)
            )
            .ForMember(
            opt => opt.Note,
            opt => opt.MapFrom(s => s.AcDocTypeView)
            )
            .ForMember(
            opt => opt.Name,
            opt => opt.MapFrom(s => s.AcDocTypeView +
                (string.IsNullOrEmpty(s.AcName)
                     ? ""
                     : " - " + s.AcName
                ))
            )
            .ForMember(
            opt => opt.DocName,
            opt => opt.MapFrom(s => s.AcName)
            )
            .ForMember(
            opt => opt.ShortDocName,
            opt => opt.MapFrom(s => s.AcShortDocName)
            )
            .ForMember(
            opt => opt.Evidence,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcEvidence))
            )
            .ForMember(
            opt => opt.IsDoc,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsDoc))
            )
            .ForMember(
            opt => opt.Issuer,
            opt => opt.MapFrom(s => s.AcIssuer)
            )
            .ForMember(
            opt => opt.Receiver,
            opt => opt.MapFrom(s => s.AcReceiver)
            )
            .ForMember(
            opt => opt.WorkPlace,
            opt => opt.MapFrom(s => s.AcWorkPlace)
            )
            .ForMember(
            opt => opt.CloseDate,
            opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation != null) ? s.AcWorkPlaceNavigation.AdCloseDate : null)
            )
            .ForMember(
            opt => opt.CloseType,
            opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation != null) ? s.AcWorkPlaceNavigation.AcCloseType : null)
            )
            .ForMember(
            opt => opt.SetOf,
            opt => opt.MapFrom(s => s.AcSetOf)
            )
            .ForMember(
            opt => opt.TypeOfDoc,
            opt => opt.MapFrom(s => s.AcTypeOfDoc)
            )
            .ForMember(
            opt => opt.FiscalDevice,
            opt => opt.MapFrom(s => s.AcFiscalDevice)
            )
            .ForMember(
            opt => opt.DefNote,
            opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcDefNote))
            )
            .ForMember(
            opt => opt.Type,
            opt => opt.MapFrom(s => s.AcType)
            )
            .ForMember(
            opt => opt.DocTypeRef,
            opt => opt.MapFrom(s => s.AcDocTypeRef)
            )
            .ForMember(
            opt => opt.DocTypeWaste,
            opt => opt.MapFrom(s => s.AcDocTypeWaste)
            )
            .ForMember(
            opt => opt.WorkerTrvl,
            opt => opt.MapFrom(s => s.AcWorkerTrvl)
            )
            .ForMember(
            opt => opt.FiscalDocs,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalDocs))
            )
            .ForMember(
            opt => opt.PayOrdPurpose2,
            opt => opt.MapFrom(s => s.AcPayOrdPurpose2)
            )
            .ForMember(
            opt => opt.PayOrdPurpose2Ref,
            opt => opt.MapFrom(s => s.AcPayOrdPurpose2Ref)
            )
            .ForMember(
            opt => opt.PayOrdBankAcctDebitor3Ref,
            opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor3Ref)
            )
            .ForMember(
            opt => opt.PayOrdBankAcctDebitor2,
            opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor2)
            )
            .ForMember(
            opt => opt.Reference,
            opt => opt.MapFrom(s => s.AcReference)
            )
            .ForMember(
            opt => opt.UpnRfcode,
            opt => opt.MapFrom(s => s.AcUpnRfcode)
            )
            .ForMember(
            opt => opt.PayOrdPlaceDate,
            opt => opt.MapFrom(s => s.AcPayOrdPlaceDate)
            )
            .ForMember(
            opt => opt.PayMethod,
            opt => opt.MapFrom(s => s.AcPayMethod)
            )
            .ForMember(
            opt => opt.Receiver,
            opt => opt.MapFrom(s => s.AcReceiver)
            )
            .ForMember(
            opt => opt.Dept,
            opt => opt.MapFrom(s => s.AcDept)
            )
            .ForMember(
            opt => opt.IsObligDept,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept))
            )
            .ForMember(
            opt => opt.AutoInvoSerialNo,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAutoInvoSerialNo))
            )
            .ForMember(
            opt => opt.LinkDocName1,
            opt => opt.MapFrom(s => s.AcLinkDocName1)
            )
            .ForMember(
            opt => opt.LinkDocName2,
            opt => opt.MapFrom(s => s.AcLinkDocName2)
            )
            .ForMember(
            opt => opt.Prsn3,
            opt => opt.MapFrom(s => s.AcPrsn3)
            )
            .ForMember(
            opt => opt.FiscalNote1,
            opt => opt.MapFrom(s => s.AcFiscalNote1)
            )
            .ForMember(
            opt => opt.FiscalNote2,
            opt => opt.MapFrom(s => s.AcFiscalNote2)
            )
            .ForMember(
            opt => opt.IssuerName,
            opt => opt.MapFrom(s => s.AcIssuerName)
            )
            .ForMember(
            opt => opt.Issuer,
            opt => opt.MapFrom(s => s.AcIssuer)
            )
            .ForMember(
            opt => opt.IssuerNavigationAcSuppSaleMet,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppSaleMet : string.Empty)
            )
            .ForMember(
            opt => opt.IssuerNavigationAcSuppPayMet,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppPayMet : string.Empty)
            )

            .ForMember(
            opt => opt.IssuerNavigationAcSuppDelivery,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppDelivery : string.Empty)
            )
            .ForMember(
            opt => opt.IssuerNavigationAcSuppParityPost,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppParityPost : string.Empty)
            )
            .ForMember(
            opt => opt.IssuerNavigationAnDaysForPayment,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AnDaysForPayment : 0)
            )
            .ForMember(
            opt => opt.ReceiverNavigationAcPayMethod,
            opt => opt.MapFrom(s => (s.AcReceiverNavigation != null) ? s.AcReceiverNavigation.AcPayMethod : string.Empty)
            )
            .ForMember(
            opt => opt.ReceiverNavigationAcWayOfSale,
            opt => opt.MapFrom(s => (s.AcReceiverNavigation != null) ? s.AcReceiverNavigation.AcWayOfSale : string.Empty)
            )
            ;

    }
}

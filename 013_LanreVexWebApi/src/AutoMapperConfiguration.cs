namespace LanreVex.WebApi;

using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

public partial class AutoMapperConfiguration : Profile
{


    public AutoMapperConfiguration() : base(nameof(AutoMapperConfiguration))
    {
        Maps10(); Maps12(); Maps13(); Maps14(); Maps15(); Maps17(); Maps18(); Maps19(); Maps2(); Maps20(); Maps21(); Maps22(); Maps23(); Maps24(); Maps25(); Maps26(); Maps27(); Maps28(); Maps29(); Maps30(); Maps31(); Maps32(); Maps33(); Maps36(); Maps38(); Maps39(); Maps4(); Maps40(); Maps41(); Maps43(); Maps44(); Maps45(); Maps47(); Maps48(); Maps49(); Maps5(); Maps50(); Maps51(); Maps6(); Maps7(); Maps8(); MapsCs(); Maps11(); ConfigMappingSubjects(); CreateDocsAndSubjects(); CreatteTimerecords();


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
            .ForMember(dest => dest.SuppSaleMet, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcSuppSaleMet : string.Empty))
            .ForMember(dest => dest.Delivery, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcDelivery : string.Empty))
            .ForMember(dest => dest.ParityPost, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcParityPost : string.Empty))
            .ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AnDaysForPayment : 0))
            .ForMember(dest => dest.DaysPayment, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AnSuppPayDays : 0))
            .ForMember(dest => dest.RoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
            .ForMember(dest => dest.RoundT, opt => opt.MapFrom(s => s.AnRoundT))
            .ForMember(dest => dest.RoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
            .ForMember(dest => dest.RoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
            .ForMember(dest => dest.RoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
            .ForMember(dest => dest.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName))
            .ForMember(dest => dest.PrintName, opt => opt.MapFrom(s => s.AcName3))
            .ForMember(dest => dest.DocTypeAssmbly, opt => opt.MapFrom(s => s.AcDocTypeAssmbly))
            .ForMember(dest => dest.AllowPayments, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalAll)))
            .ForMember(dest => dest.IsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
            .ForMember(dest => dest.AllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
            .ForMember(dest => dest.AllowWIPostPrice, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
            .ForMember(dest => dest.ObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv)))
            .ForMember(dest => dest.ClassificationId, opt => opt.MapFrom(s => s.AnClassificationId))
            .ForMember(dest => dest.DMSDocType, opt => opt.MapFrom(s => s.AcDocTypeDms))
            .ForMember(dest => dest.DocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
            .ForMember(dest => dest.DocTypeStorno, opt => opt.MapFrom(s => s.AcDocTypeStorno))
            .ForMember(dest => dest.ProdWODocType, opt => opt.MapFrom(s => s.AcProdWotype))
            .ForMember(dest => dest.WODocType, opt => opt.MapFrom(s => s.AcWotype))
            .ForMember(dest => dest.FiscTraining, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscTraining)))
            .ForMember(dest => dest.OrderCalendar, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcOrderCalendar)))
            .ForMember(dest => dest.IdentDpl, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl)))
            .ForMember(dest => dest.IsObligReceiver3, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligReceiver3)))
            .ForMember(dest => dest.IsObligIssuer3, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligIssuer3)))
            .ForMember(dest => dest.CheckLinkDoc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCheckLinkDoc)))
            .ForMember(dest => dest.DefaultReport, opt => opt.MapFrom(s => s.AcDefaultReport))
            .ForMember(dest => dest.EInvoiceExportType2, opt => opt.MapFrom(s => s.AcEInvoiceExportType2))
            .ForMember(dest => dest.ESLOGDocType, opt => opt.MapFrom(s => s.AcDocTypeEslog))
            .ForMember(dest => dest.IsPOSFinancial, opt => opt.MapFrom(s => s.AbPOSFinancialOnly))
            .ForMember(dest => dest.PaymentHeaderType, opt => opt.MapFrom(s => s.SetDocTypeHeNavigation != null ? s.SetDocTypeHeNavigation.AcCRDTTip.Trim() : string.Empty))
            .ForMember(dest => dest.CompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
            .ForMember(dest => dest.ClassificationName, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcTypeDesc.Trim() : string.Empty))
            ;

    }
}

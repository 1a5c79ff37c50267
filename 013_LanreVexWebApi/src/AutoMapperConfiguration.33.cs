using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Helpers;
using System;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile {
        /// <summary>
        /// Builds the AutoMapper profile that turns a stored TPaSetDocType row into the
        /// DocumentType contract returned to clients. Every destination member is mapped
        /// explicitly, so a renamed source property shows up here rather than being matched by
        /// name.
        /// </summary>
        private void Maps33() {
            // Договор - Условия исполнения договора
             CreateMap<TPaSetDocType, DocumentType>()
                .ForMember(dest => dest.ContractorName, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(dest => dest.DeliveryWayRecipient, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcWayOfSale))
                .ForMember(dest => dest.SalesMethodRecipient, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcSuppSaleMet))
                .ForMember(dest => dest.RecipientPaymentForm, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcPayMethod))
                .ForMember(dest => dest.RecipientDeliveryNo, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcDelivery))
                .ForMember(dest => dest.DeliveryNumberSupplier, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcSuppDelivery))
                .ForMember(dest => dest.SupplierPostNumber, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcSuppParityPost))
                .ForMember(dest => dest.RecipientParityPost, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcParityPost))
                .ForMember(dest => dest.CreditDays, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? 0 : s.AcReceiverNavigation.AnDaysForPayment))
                .ForMember(dest => dest.LoanDaysOfSupplier, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? 0 : s.AcReceiverNavigation.AnSuppPayDays))
                .ForMember(dest => dest.IssuerSalesMethod, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppSaleMet))
                .ForMember(dest => dest.IssuerPaymentMethod, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppPayMet))
                .ForMember(dest => dest.SupplierDeliveryNo, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppDelivery))
                .ForMember(dest => dest.SupplierPostNumberIssuer, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppParityPost))
                .ForMember(dest => dest.IssuerCreditDays, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? 0 : s.AcIssuerNavigation.AnDaysForPayment))
                .ForMember(dest => dest.Locality, opt => opt.MapFrom(s => s.AcWorkPlace))
                .ForMember(dest => dest.PaFiscalWorkPlace, opt => opt.MapFrom(s => s.AcWorkPlaceNavigation))
                .ForMember(dest => dest.DateOrderShutdown, opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation == null) ? null : s.AcWorkPlaceNavigation.AdCloseDate))
                .ForMember(dest => dest.CancelReasonOrder, opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation == null) ? null : s.AcWorkPlaceNavigation.AcCloseType))

                .ForMember(dest => dest.FiscalDevice, opt => opt.MapFrom(s => s.AcFiscalDevice))

                // Договор - Примечания по документам
                .ForMember(dest => dest.DefaultNote, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcDefNote)))
                .ForMember(dest => dest.EType2ShortNote, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.RelatedDocument, opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(dest => dest.TypeOfDocument, opt => opt.MapFrom(s => s.AcTypeOfDoc))

                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(dest => dest.RealizedDocType, opt => opt.MapFrom(s => s.AcDocTypeRef))
                .ForMember(dest => dest.WasteDocType, opt => opt.MapFrom(s => s.AcDocTypeWaste))

                .ForMember(dest => dest.DocNoBasedOnAFiscalSeries, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalDocs)))
                .ForMember(dest => dest.NumberOfRemainingDocuments, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalAll)))
                .ForMember(dest => dest.ContinueNumeration, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAutoInvoSerialNo)))

                .ForMember(dest => dest.PurposeOfPayment2, opt => opt.MapFrom(s => s.AcPayOrdPurpose2))
                .ForMember(dest => dest.PayOrdPurpose2Ref, opt => opt.MapFrom(s => s.AcPayOrdPurpose2Ref))
                .ForMember(dest => dest.PayOrdBankAcctDebitor3Ref, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor3Ref))
                .ForMember(dest => dest.PayOrdBankAcctDebitor2, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor2))
                .ForMember(dest => dest.NumberCount, opt => opt.MapFrom(s => s.AcReference))
                .ForMember(dest => dest.UPN, opt => opt.MapFrom(s => s.AcUpnRfcode))
                .ForMember(dest => dest.DateOfTheCompilation, opt => opt.MapFrom(s => s.AcPayOrdPlaceDate))

                // Договор - Способы оплаты
                .ForMember(dest => dest.PaymentMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(dest => dest.MethodOfRepayment, opt => opt.MapFrom(s => (s.AcPayMethodRefund == null) ? string.Empty : s.AcPayMethodRefund.Trim()))
                .ForMember(dest => dest.FiscalNote1, opt => opt.MapFrom(s => s.AcFiscalNote1))
                .ForMember(dest => dest.FiscalNote2, opt => opt.MapFrom(s => s.AcFiscalNote2))
                .ForMember(dest => dest.LinkDocName1, opt => opt.MapFrom(s => s.AcLinkDocName1))
                .ForMember(dest => dest.LinkDocName2, opt => opt.MapFrom(s => s.AcLinkDocName2))
                .ForMember(dest => dest.MandatoryDoct, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDoc1)))
                .ForMember(dest => dest.RequiredDoc2, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDoc2)))
                .ForMember(dest => dest.VerifyLinkedDocuments, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCheckLinkDoc)))

                // Договор - Инструкция по заполнению
                .ForMember(dest => dest.InstructionsFillingPrice, opt => opt.MapFrom(s => s.AcFillPrice))
                .ForMember(dest => dest.InstructionsFillingPprice, opt => opt.MapFrom(s => s.AcFillPurPrice))
                .ForMember(dest => dest.OwnerName, opt => opt.MapFrom(s => s.AcReceiverName))
                .ForMember(dest => dest.IssuerName, opt => opt.MapFrom(s => s.AcIssuerName))
                 .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcDocType))
                 .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                 .ForMember(dest => dest.ShortName, opt => opt.MapFrom(s => s.AcShortDocName))
                 .ForMember(dest => dest.IsEvidence, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcEvidence)))
                 .ForMember(dest => dest.IsDoc, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcIsDoc)))
                 .ForMember(dest => dest.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
                ;
        }
    }
}

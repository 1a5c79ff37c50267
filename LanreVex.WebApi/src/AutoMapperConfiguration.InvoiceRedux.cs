using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile that holds every THeMove mapping the web service returns. It registers
    /// all of them in the constructor.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// The member rules below override AutoMapper's name matching. Destination members not
        /// listed here are still filled by members with matching names.
        /// </summary>
        partial void MapInvoiceRedux()
        {
            // Builds the full invoice shape from one THeMove. Every navigation read here is
            // null-checked, so a record loaded without its fiscalisation, refund or cash-register
            // links maps to empty strings or null instead of throwing.
            CreateMap<THeMove, InvoiceRedux>(MemberList.None)
                .ForMember(dest => dest.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.Protocol, opt => opt.MapFrom(s => s.AcProtocol))
                .ForMember(dest => dest.Clerk, opt => opt.MapFrom(s => s.AnClerk))
                .ForMember(dest => dest.InvoiceDate, opt => opt.MapFrom(s => s.AdDateInv))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.PrintDate, opt => opt.MapFrom(s => s.AdDateTimePrint))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcVerifyStatus))
                .ForMember(dest => dest.StatusDisplay, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
                .ForMember(dest => dest.FiscSalesBookDocNo, opt => opt.MapFrom(s => s.AcFiscSalesBookDocNo))
                .ForMember(dest => dest.FiscSalesBookSerNo, opt => opt.MapFrom(s => s.AcFiscSalesBookSerNo))
                .ForMember(dest => dest.FiscSalesBookSetNo, opt => opt.MapFrom(s => s.AcFiscSalesBookSetNo))
                .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(dest => dest.PaymentMethods, opt => opt.MapFrom(s => s.THeMoveCash))
                .ForMember(dest => dest.FiscalStatus, opt => opt.MapFrom(s => s.AcFiscStatus))
                .ForMember(dest => dest.FiscalizationCode, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcJir : string.Empty))
                .ForMember(dest => dest.ProtectionCode, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcZik : string.Empty))
                .ForMember(dest => dest.FiscalDate, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AdFiscalDate : default(DateTime?)))
                .ForMember(dest => dest.StatementId, opt => opt.MapFrom(s => s.AcStatement))
                .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiverNavigation))
                .ForMember(dest => dest.LinkedJournal, opt => opt.MapFrom(s => s.THeLinkMoveCashReg != null && s.THeLinkMoveCashReg.Any() ? s.THeLinkMoveCashReg.First().Aclnkkey : string.Empty))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Warehouse, opt => opt.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.CorrType, opt => opt.MapFrom(s => s.AcCorrType))
                .ForMember(dest => dest.RefundRelatedDoc, opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty))
                .ForMember(dest => dest.RefundRelatedDocDate, opt => opt.MapFrom(s => (s.THeRefund != null && s.THeRefund.Count() > 0) ? s.THeRefund.First().AdDocDate + s.THeRefund.First().AdDocTime : null))
                .ForMember(dest => dest.BuyerCostCenterId, opt => opt.MapFrom(s => s.AcBuyerCostCenterId))
                .ForMember(dest => dest.BuyerCostCenterIdDef, opt => opt.MapFrom(s => s.AnBuyerCostCenterIdDef))
                .ForMember(dest => dest.BuyerID, opt => opt.MapFrom(s => s.AcBuyerID))
                .ForMember(dest => dest.BuyerIdDef, opt => opt.MapFrom(s => s.AnBuyerIdDef))
                .ForMember(dest => dest.SpecPayment, opt => opt.MapFrom(s => s.AcSpecPayment))
                ;


            // No member rules are given, so this relies entirely on property names matching. A
            // renamed property stays unmapped and is not reported.
            CreateMap<VHeSetSubj, PaInvoicePartnerData>(MemberList.None);

            // Uses name matching only. It is used for each element when PaymentMethods is mapped from
            // THeMoveCash.
            CreateMap<THeMoveCash, PaInvoicePaymentMethodData>(MemberList.None);

            // Link entries map by matching names only.
            CreateMap<THeMove, PaLinkMoveMove>(MemberList.None);

        }
    }
}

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
        private void Maps14()
        {
            // Builds the full invoice shape from one THeMove. Every navigation read here is
            // null-checked, so a record loaded without its fiscalisation, refund or cash-register
            // links maps to empty strings or null instead of throwing. The exception is
            // THeLinkMoveMove and THeLinkMoveMoveLnk, whose Where filters need both collections to
            // be non-null.
            CreateMap<THeMove, InvoiceRedux>()
                .ForMember(dest => dest.Invoice, opt => opt.MapFrom(s => s.AcProtocol))
                .ForMember(dest => dest.UserIDNumber, opt => opt.MapFrom(s => s.AnClerk))
                .ForMember(dest => dest.TotalDateIssue, opt => opt.MapFrom(s => s.AdDateInv))
                .ForMember(dest => dest.TotalDateAccounting, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.DateTimePrint, opt => opt.MapFrom(s => s.AdDateTimePrint))
                .ForMember(dest => dest.Internalnumber, opt => opt.MapFrom(s => s.AcCode1))
                .ForMember(dest => dest.TorIna, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.DocumentType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.DocumentStatusName, opt => opt.MapFrom(s => s.AcVerifyStatus))
                .ForMember(dest => dest.DocumentStatusDescription, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
                .ForMember(dest => dest.Number, opt => opt.MapFrom(s => s.AcFiscSalesBookDocNo))
                .ForMember(dest => dest.InvoiceSeriesNumber, opt => opt.MapFrom(s => s.AcFiscSalesBookSerNo))
                .ForMember(dest => dest.PosPrinterName, opt => opt.MapFrom(s => s.AcFiscSalesBookSetNo))
                .ForMember(dest => dest.Recipients, opt => opt.MapFrom(s => s.AcReceiverNavigation))
                .ForMember(dest => dest.CurrencyName, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(dest => dest.PaymentType, opt => opt.MapFrom(s => s.THeMoveCash))
                .ForMember(dest => dest.FiscalizedTF, opt => opt.MapFrom(s => s.AcFiscStatus == 1.ToString() || s.AcFiscStatus == 0.ToString()))
                .ForMember(dest => dest.FiscalizationStatus, opt => opt.MapFrom(s => s.AcFiscStatus))
                .ForMember(dest => dest.JIRFiscalization, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcJir : string.Empty))
                .ForMember(dest => dest.ZIKFiscalization, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcZik : string.Empty))
                .ForMember(dest => dest.FiscalizationDate, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AdFiscalDate : default(DateTime?)))
                .ForMember(dest => dest.StatementType, opt => opt.MapFrom(s => s.AcStatement))
                .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiverNavigation))
                .ForMember(dest => dest.IdCashRegisterScheme, opt => opt.MapFrom(s => s.THeLinkMoveCashReg != null && s.THeLinkMoveCashReg.Any() ? s.THeLinkMoveCashReg.First().Aclnkkey : string.Empty))
                .ForMember(dest => dest.InMoveMove, opt => opt.MapFrom(s => s.THeLinkMoveMove.Where(x => x.Actype == MoveLinkType.Source || x.Actype == MoveLinkType.OriginalDocument)))
                .ForMember(dest => dest.InMoveMoveStronica, opt => opt.MapFrom(s => s.THeLinkMoveMoveLnk.Where(x => x.Actype == MoveLinkType.Source || x.Actype == MoveLinkType.OriginalDocument)))
                .ForMember(dest => dest.OutMove, opt => opt.MapFrom(s => s.THeLinkMoveMove.Where(x => x.Actype == MoveLinkType.IshodPit || x.Actype == MoveLinkType.GeneratedDocument)))
                .ForMember(dest => dest.Costs, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.CorectInvoiceType, opt => opt.MapFrom(s => s.AcCorrType))
                .ForMember(dest => dest.CorectiveInvoice, opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty))
                .ForMember(dest => dest.CreatedDate, opt => opt.MapFrom(s => (s.THeRefund != null && s.THeRefund.Count() > 0) ? s.THeRefund.First().AdDocDate + s.THeRefund.First().AdDocTime : null))
                .ForMember(dest => dest.BuyerCostCenterId, opt => opt.MapFrom(s => s.AcBuyerCostCenterId))
                .ForMember(dest => dest.AnBuyerCostCenterIdDef, opt => opt.MapFrom(s => s.AnBuyerCostCenterIdDef))
                .ForMember(dest => dest.BuyerID, opt => opt.MapFrom(s => s.AcBuyerID))
                .ForMember(dest => dest.AnBuyerIdDef, opt => opt.MapFrom(s => s.AnBuyerIdDef))
                .ForMember(dest => dest.SpecPayment, opt => opt.MapFrom(s => s.AcSpecPayment))
                ;


            // No member rules are given, so this relies entirely on property names matching. A
            // renamed property stays unmapped and is not reported.
            CreateMap<VHeSetSubj, PaInvoicePartnerData>();

            // Uses name matching only. It is used for each element when PaymentType is mapped from
            // THeMoveCash.
            CreateMap<THeMoveCash, PaInvoicePaymentMethodData>();

            // Link entries map by matching names only.
            CreateMap<THeMove, PaLinkMoveMove>();

            // The link filters and the cash-register key must stay identical to the ones in the
            // THeMove to InvoiceRedux map. Otherwise the two shapes report different incoming and
            // outgoing links for the same record.
            CreateMap<THeMove, PaMoveLinkMove>()
                .ForMember(dest => dest.InMoveMove, opt => opt.MapFrom(s => s.THeLinkMoveMove.Where(x => x.Actype == MoveLinkType.Source || x.Actype == MoveLinkType.OriginalDocument)))
                .ForMember(dest => dest.InMoveMoveStronica, opt => opt.MapFrom(s => s.THeLinkMoveMoveLnk.Where(x => x.Actype == MoveLinkType.Source || x.Actype == MoveLinkType.OriginalDocument)))
                .ForMember(dest => dest.OutMove, opt => opt.MapFrom(s => s.THeLinkMoveMove.Where(x => x.Actype == MoveLinkType.IshodPit || x.Actype == MoveLinkType.GeneratedDocument)))
                .ForMember(dest => dest.MoveCashRegisterSchemeId, opt => opt.MapFrom(s => s.THeLinkMoveCashReg != null && s.THeLinkMoveCashReg.Any() ? s.THeLinkMoveCashReg.First().Aclnkkey : string.Empty));
        }
    }
}

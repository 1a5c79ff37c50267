using System;
using System.Linq;
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Maps stored move headers (THeMove) to the PaMoveInvoice contract. Links of type "MS"
        /// pair a document with its cancellation: the entry keyed by this document in
        /// THeLinkMoveMove gives IsCanceled and CancelationLinkAcKey, while the entry whose link key is this
        /// document in THeLinkMoveMoveLnk gives CanceledByAcKey. Missing or null link collections
        /// yield false or null rather than an exception. Only items whose VAT code has all four
        /// flags (VAT calc, VAT count, receiver calc, active) equal to CharFlag.True are copied
        /// to Items, and an item without a VAT code is left out. TotalExcise is the sum of excise
        /// AnPvvalue, or 0 when that collection is null. Refund fields read only the first
        /// THeRefund entry, and LinkedJournal reads only the first cash register link. UserPostName
        /// trims AcPost, so a null AcPost on an existing contact would throw.
        /// </summary>
        partial void MapInvoices()
        {
            // Write all map from Domain.Model -> Contract below.
            CreateMap<THeMove, PaMoveInvoice>()
                .ForMember(dest => dest.IsCanceled, s => s.MapFrom(x => x.THeLinkMoveMove != null && x.THeLinkMoveMove.Any(a => a.Actype == "MS" && x.AcKey == a.Ackey)))
                .ForMember(dest => dest.CanceledByAcKey, s => s.MapFrom(x => x.THeLinkMoveMoveLnk != null && x.THeLinkMoveMoveLnk.Any(a => a.Actype == "MS" && x.AcKey == a.Aclnkkey) ? x.THeLinkMoveMoveLnk.First(a => a.Actype == "MS" && x.AcKey == a.Aclnkkey).Ackey : null))
                .ForMember(dest => dest.CancelationLinkAcKey, s => s.MapFrom(x => x.THeLinkMoveMove != null && x.THeLinkMoveMove.Any(a => a.Actype == "MS" && x.AcKey == a.Ackey) ? x.THeLinkMoveMove.First(a => a.Actype == "MS" && x.AcKey == a.Ackey).Aclnkkey : null))
                .ForMember(dest => dest.LinkedDocuments, s => s.MapFrom(s => (s.LinkMnemoMove != null && s.LinkMnemoMove.Any()) ? s.LinkMnemoMove.Select(m => m.AnDocument) : null))
                .ForMember(dest => dest.StatementId, s => s.MapFrom(s => s.AcStatement))
                .ForMember(dest => dest.OrderFormDate, s => s.MapFrom(s => s.AdDateDoc2)) // Starý název datum pořízení
                .ForMember(dest => dest.IssueDate, s => s.MapFrom(s => s.AdDateDoc1)) // Starý název datum vystavení
                .ForMember(dest => dest.DocTypeNote, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDefNote : null)) // Popis typu dokladu převzetí z ciselníku
                .ForMember(dest => dest.LinkedJournal, s => s.MapFrom(s => s.THeLinkMoveCashReg != null && s.THeLinkMoveCashReg.Any() ? s.THeLinkMoveCashReg.First().Aclnkkey : string.Empty))
                .ForMember(dest => dest.Excises, s => s.MapFrom(s => s.THeMoveItemExciseOut))
                .ForMember(dest => dest.TotalExcise, s => s.MapFrom(s => s.THeMoveItemExciseOut != null ? s.THeMoveItemExciseOut.Sum(ss => ss.AnPvvalue) : 0))
                .ForMember(dest => dest.DeliveryId, s => s.MapFrom(s => s.AcDelivery))
                .ForMember(dest => dest.Delivery, s => s.MapFrom(s => s.AcDeliveryNavigation != null ? s.AcDeliveryNavigation.AcName : string.Empty))
                .ForMember(dest => dest.InvoiceLocation, s => s.MapFrom((s, dest, destMember, context) =>
                {
                    // The caller must put a Localization.Code under
                    // AutomapperOptVariables.Localization in the mapping options Items. If that
                    // key is absent, the indexer throws, and a value of another type makes the
                    // cast fail.
                    var locale = (Localization.Code)context.Items[AutomapperOptVariables.Localization];
                    // The business location text depends on the requested locale, so one stored
                    // document can map to different InvoiceLocation values for different callers.
                    return InvoiceHelper.InvoiceLocation(s, locale);
                }))
                
                .ForMember(dest => dest.PaLinkAcKeyMove, s => s.MapFrom(s => s.THeLinkMoveMove))
                .ForMember(dest => dest.PaLinkAcKeyLnkMove, s => s.MapFrom(s => s.THeLinkMoveMoveLnk))
                .ForMember(dest => dest.Department, s => s.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Warehouse, s => s.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.WayOfSale, s => s.MapFrom(s => s.AcWayOfSale))
                .ForMember(dest => dest.CorrType, s => s.MapFrom(s => s.AcCorrType))
                .ForMember(dest => dest.RefundRelatedDoc, s => s.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty))
                .ForMember(dest => dest.RefundRelatedDocDate, s => s.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? DateTimeHelper.ToDateWithTime(s.THeRefund.First().AdDocDate, s.THeRefund.First().AdDocTime) : (DateTime?)null))
                .ForMember(dest => dest.BuyerCostCenterId, s => s.MapFrom(s => s.AcBuyerCostCenterId))
                .ForMember(dest => dest.BuyerCostCenterIdDef, s => s.MapFrom(s => s.AnBuyerCostCenterIdDef))
                .ForMember(dest => dest.BuyerID, s => s.MapFrom(s => s.AcBuyerID))
                .ForMember(dest => dest.BuyerIdDef, s => s.MapFrom(s => s.AnBuyerIdDef))
                .ForMember(dest => dest.SpecPayment, s => s.MapFrom(s => s.AcSpecPayment))
                .ForMember(dest => dest.RoundT, s => s.MapFrom(s => s.AnRoundItem))
                .ForMember(dest => dest.FxRate, s => s.MapFrom(s => s.AnFxrate))
                .ForMember(dest => dest.Items, s => s.MapFrom(s => s.THeMoveItem.Where(x => x.AcVatCodeNavigation != null && x.AcVatCodeNavigation.AcIsVatcalc == CharFlag.True && x.AcVatCodeNavigation.AcIsVatcount == CharFlag.True && x.AcVatCodeNavigation.AcVatcalcReceiver == CharFlag.True && x.AcVatCodeNavigation.AcActive == CharFlag.True)))
                .ForMember(dest => dest.OrderText, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcLinkDocName1 : string.Empty))
                .ForMember(dest => dest.OrderFormText, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcLinkDocName2 : string.Empty))
                .ForMember(dest => dest.UserPostName, s => s.MapFrom(s => s.AnUserInsNavigation != null && s.AnUserInsNavigation.THeSetSubjContactNavigation != null ? s.AnUserInsNavigation.THeSetSubjContactNavigation.AcPost.Trim() : string.Empty))
                .ForMember(dest => dest.Qid, s => s.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.CancelType, s => s.MapFrom(s => s.AcStornoType))

                .ForMember(dest => dest.ContactPrsn, s => s.MapFrom(s => s.AcContactPrsn))
                .ForMember(dest => dest.ContactPrsn3, s => s.MapFrom(s => s.AcContactPrsn3))
                .ForMember( dest => dest.InvoiceTextPrint
                                                  , opt => opt.MapFrom( ( s, dest, destMember, context ) =>
                                                                        {
                                                                            // The null check keeps a move that was never
                                                                            // fiscalised from failing the mapping.
                                                                            return s.THeMoveFiscalisation != null
                                                                                ? s.THeMoveFiscalisation.AcInvoiceText
                                                                                : string.Empty;
                                                                        } ) )
                .ForMember( dest => dest.Taxes
            , opt => opt.MapFrom( s => ( s.THeMoveItem.FirstOrDefault( ) != null && s.THeMoveItem.FirstOrDefault( ).AcVatCodeNavigation != null
                                           ? s.THeMoveItem.GroupBy( o => o.AcVatCodeNavigation.AcVatcode )
                                           : null )
                                                                 .Select( t => new PaInvoiceTaxData
                                                                              {
                                                                                  TaxCode = t.Key
                                                                                , TaxValue = t.FirstOrDefault() != null
                                                                                                ? (decimal)t.First()
                                                                                                            .AnVat
                                                                                                : 0
                                                                                , TaxName = t.FirstOrDefault() != null
                                                                                                ? t.First().AcVatCodeNavigation.AcName
                                                                                                : string.Empty
                                                                                , TaxNameFisc = t.FirstOrDefault() != null
                                                                                                    ? t.First().AcVatCodeNavigation.AcNameFisk
                                                                                                    : string.Empty
                                                                                , FiscalCode = t.FirstOrDefault() != null
                                                                                                    ? t.First().AcVatCodeNavigation.AcFiscalCode
                                                                                                    : string.Empty
                                                                                , BaseAmount = t.Sum( item => item.AnPvvatbase ) ?? 0
                                                                                , TaxAmount = t.Sum( item => item.AnPvocvat ) ?? 0
                                                                                , PayAmount = t.Sum( item => item.AnPvforPay ) ?? 0
                                                                              } ) ) )
                .ForMember(dest => dest.Protocol, opt => opt.MapFrom(s => s.AcProtocol))
                .ForMember(dest => dest.Receiver, s => s.MapFrom(s => s.AcReceiverNavigation))
                .ForMember(dest => dest.ThirdPerson, s => s.MapFrom(s => s.AcPrsn3Navigation))
                .ForMember(dest => dest.Issuer, s => s.MapFrom(s => s.AcIssuerNavigation))
                .ForMember(dest => dest.InsertDate, s => s.MapFrom(s => s.AdTimeIns))
                .ForMember(dest => dest.InvoiceDate, s => s.MapFrom(s => s.AdDateInv))
                .ForMember(dest => dest.PaymentDate, s => s.MapFrom(s => s.AdDateDue))
                .ForMember(dest => dest.Date, s => s.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.DateVAT, s => s.MapFrom(s => s.AdDateVat))
                .ForMember(dest => dest.PrintDate, s => s.MapFrom(s => s.AdDateTimePrint))
                .ForMember(dest => dest.FiscalDate, s => s.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AdFiscalDate : null))
                .ForMember(dest => dest.SDCTime, s => s.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AdSdctime : null))
                .ForMember(dest => dest.ProtectionCode, s => s.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcZik : string.Empty))
                .ForMember(dest => dest.FiscalizationCode, s => s.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcJir : string.Empty))
                .ForMember(dest => dest.FiscalStatus, s => s.MapFrom(s => s.AcFiscStatus))
                .ForMember(dest => dest.CanFiscalize, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
                .ForMember(dest => dest.Currency, s => s.MapFrom(s => s.AcCurrency))
                .ForMember(dest => dest.PaymentMethods, s => s.MapFrom(s => s.THeMoveCash))
                .ForMember(dest => dest.PaymentMethodId, s => s.MapFrom(s => s.AcPayMethod))
                .ForMember(dest => dest.TotalAmount, s => s.MapFrom(s => s.AnValue))
                .ForMember(dest => dest.TotalTax, s => s.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.TotalAmountWithTax, s => s.MapFrom(s => s.AnForPay))
                .ForMember(dest => dest.TotalDiscount, s => s.MapFrom(s => s.AnDiscount))
                .ForMember(dest => dest.OrderNumber, s => s.MapFrom(s => s.AcDoc1))
                .ForMember(dest => dest.DeliveryNumber, s => s.MapFrom(s => s.AcDoc2))
                .ForMember(dest => dest.Note, s => s.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.Header, s => s.MapFrom(s => s.AcFieldSa))
                .ForMember(dest => dest.Clerk, s => s.MapFrom(s => s.AnClerk))
                .ForMember(dest => dest.DocType, s => s.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.DocTypeNavigation, s => s.MapFrom(s => s.AcDocTypeNavigation))
                .ForMember(dest => dest.FiscSalesBookDocNo, s => s.MapFrom(s => s.AcFiscSalesBookDocNo))
                .ForMember(dest => dest.FiscSalesBookSerNo, s => s.MapFrom(s => s.AcFiscSalesBookSerNo))
                .ForMember(dest => dest.FiscSalesBookSetNo, s => s.MapFrom(s => s.AcFiscSalesBookSetNo))
                .ForMember(dest => dest.Status, s => s.MapFrom(s => s.AcVerifyStatus))
                .ForMember(dest => dest.StatusDisplay, s => s.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
                .ForMember(dest => dest.InvoiceNumber, s => s.MapFrom((s, dest, destMember, context) => InvoiceHelper.FormatInvoiceNumber(s, (Localization.Code)context.Items[AutomapperOptVariables.Localization])))
                // Members that nothing on THeMove carries; the controller fills some of them.
                .IgnoreAllNonExisting()
                .ReverseMap();

            // Excise lines keep their names; the duty behind AcSetOfTax goes through the
            // THeSetDuty to PaDuty map (in MapDocumentTypesAndDuties).
            CreateMap<THeMoveItemExciseOut, PaMoveItemExciseOut>();

            // The issued bills by copies (MoveController projects them): net, value with VAT and
            // VAT as the report's totals read them; the buyer as the wholesale grid reads the
            // receiver; the times of the fiscal prints. FiscalNum, the copy and the formatted dates
            // are the caller's. The HR and outgoing fiscal numbers stay unset: their views hang on
            // required navigations, which the query would join as inner joins, losing bills.
            CreateMap<THeMove, PaBillsChronologicallyByCopiesInt>()
                .ForMember(dest => dest.NetPrice, s => s.MapFrom(s => s.AnValue))
                .ForMember(dest => dest.Price, s => s.MapFrom(s => s.AnForPay))
                .ForMember(dest => dest.VAT, s => s.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.Buyer, s => s.MapFrom(s => s.AcReceiver))
                .ForMember(dest => dest.BuyerName, s => s.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcName2 : string.Empty))
                .ForMember(dest => dest.Date, s => s.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.FiscalPrintCopies, s => s.MapFrom(s => s.THeMoveFiscalPrints.Select(p => p.AdTime)))
                .IgnoreAllNonExisting();

            // The unconfirmed bills page: the page and its totals as they are, the rows by their
            // names (BillDate is the caller's formatting).
            CreateMap(typeof(PagedResultIssuedBills<>), typeof(PagedResultIssuedBills<>));
            CreateMap<UnconfirmedIssuedBills, PaUnconfirmedBills>()
                .IgnoreAllNonExisting();

            // The documents offered for cancellation (MoveController's and, from the POS view,
            // CashRegController's): the contract keeps the column names; no column holds a consignee.
            CreateMap<THeMove, PaCancelInvoiceData>()
                .IgnoreAllNonExisting();
            CreateMap<VPxPosxstorno, PaCancelInvoiceData>()
                .IgnoreAllNonExisting();
        }
    }
}

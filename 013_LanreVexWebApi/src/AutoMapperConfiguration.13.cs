using System;
using System.Linq;
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiLibs.Transforms;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Maps stored move headers (THeMove) to the PaMoveInvoice contract. Links of type "MS"
        /// pair a document with its cancellation: the entry keyed by this document in
        /// THeLinkMoveMove gives FlStorno and StornoDocNum, while the entry whose link key is this
        /// document in THeLinkMoveMoveLnk gives StornoRecKey. Missing or null link collections
        /// yield false or null rather than an exception. Only items whose VAT code has all four
        /// flags (VAT calc, VAT count, receiver calc, active) equal to TConst.flagTrue are copied
        /// to Items, and an item without a VAT code is left out. AnHeSumF is the sum of excise
        /// AnPvvalue, or 0 when that collection is null. Refund fields read only the first
        /// THeRefund entry, and AcMoveItemsNote reads only the first cash register link. AcUserName
        /// trims AcPost, so a null AcPost on an existing contact would throw. The reverse map
        /// ignores AcAlias, so mapping a contract back never overwrites it.
        /// </summary>
        private void Maps13()
        {
            // Write all map from Domain.Model -> Contract below.
            CreateMap<THeMove, PaMoveInvoice>()
                .ForMember(dest => dest.FlStorno, s => s.MapFrom(x => x.THeLinkMoveMove != null && x.THeLinkMoveMove.Any(a => a.Actype == "MS" && x.AcKey == a.Ackey)))
                .ForMember(dest => dest.StornoRecKey, s => s.MapFrom(x => x.THeLinkMoveMoveLnk != null && x.THeLinkMoveMoveLnk.Any(a => a.Actype == "MS" && x.AcKey == a.Aclnkkey) ? x.THeLinkMoveMoveLnk.First(a => a.Actype == "MS" && x.AcKey == a.Aclnkkey).Ackey : null))
                .ForMember(dest => dest.StornoDocNum, s => s.MapFrom(x => x.THeLinkMoveMove != null && x.THeLinkMoveMove.Any(a => a.Actype == "MS" && x.AcKey == a.Ackey) ? x.THeLinkMoveMove.First(a => a.Actype == "MS" && x.AcKey == a.Ackey).Aclnkkey : null))
                .ForMember(dest => dest.AttachmentsList, s => s.MapFrom(s => (s.LinkMnemoMove != null && s.LinkMnemoMove.Any()) ? s.LinkMnemoMove.Select(m => m.AnDocument) : null))
                .ForMember(dest => dest.AcStatus, s => s.MapFrom(s => s.AcStatement))
                .ForMember(dest => dest.AdDateDoc, s => s.MapFrom(s => s.AdDateDoc2)) // Starý název datum pořízení
                .ForMember(dest => dest.AdDocDate, s => s.MapFrom(s => s.AdDateDoc1)) // Starý název datum vystavení
                .ForMember(dest => dest.AcDefNote, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDefNote : null)) // Popis typu dokladu převzetí z ciselníku
                .ForMember(dest => dest.AcMoveItemsNote, s => s.MapFrom(s => s.THeLinkMoveCashReg != null && s.THeLinkMoveCashReg.Any() ? s.THeLinkMoveCashReg.First().Aclnkkey : string.Empty))
                .ForMember(dest => dest.ItemExciseOut, s => s.MapFrom(s => s.THeMoveItemExciseOut))
                .ForMember(dest => dest.AnHeSumF, s => s.MapFrom(s => s.THeMoveItemExciseOut != null ? s.THeMoveItemExciseOut.Sum(ss => ss.AnPvvalue) : 0))
                .ForMember(dest => dest.AcCnIDDelivery, s => s.MapFrom(s => s.AcDelivery))
                .ForMember(dest => dest.AcCnIDDeliveryNavigation, s => s.MapFrom(s => s.AcDeliveryNavigation != null ? s.AcDeliveryNavigation.AcName : string.Empty))
                .ForMember(dest => dest.AcBsnsLocation, s => s.MapFrom((s, dest, destMember, context) =>
                {
                    // The caller must put a Localization.Code under
                    // AutomapperOptVariables.Localization in the mapping options Items. If that
                    // key is absent, the indexer throws, and a value of another type makes the
                    // cast fail.
                    var locale = (Localization.Code)context.Items[AutomapperOptVariables.Localization];
                    // The business location text depends on the requested locale, so one stored
                    // document can map to different AcBsnsLocation values for different callers.
                    return InvoiceHelper.InvoiceLocation(s, locale);
                }))
                
                .ForMember(dest => dest.Mvmn, s => s.MapFrom(s => s.THeLinkMoveMove))
                .ForMember(dest => dest.MvmnProv, s => s.MapFrom(s => s.THeLinkMoveMoveLnk))
                .ForMember(dest => dest.AcDept, s => s.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.AcIssuerCP, s => s.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.AcWayOfSale, s => s.MapFrom(s => s.AcWayOfSale))
                .ForMember(dest => dest.AcCognex, s => s.MapFrom(s => s.AcCorrType))
                .ForMember(dest => dest.AcCognexNt, s => s.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty))
                .ForMember(dest => dest.AdCognexDat, s => s.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? DateTimeHelper.ToDateWithTime(s.THeRefund.First().AdDocDate, s.THeRefund.First().AdDocTime) : (DateTime?)null))
                .ForMember(dest => dest.AcCostCenterId, s => s.MapFrom(s => s.AcBuyerCostCenterId))
                .ForMember(dest => dest.AnCostCenterIDDef, s => s.MapFrom(s => s.AnBuyerCostCenterIdDef))
                .ForMember(dest => dest.AcBuyerID, s => s.MapFrom(s => s.AcBuyerID))
                .ForMember(dest => dest.AnBuyerIdDef, s => s.MapFrom(s => s.AnBuyerIdDef))
                .ForMember(dest => dest.AcSpecPayment, s => s.MapFrom(s => s.AcSpecPayment))
                .ForMember(dest => dest.AnRoundItem, s => s.MapFrom(s => s.AnRoundItem))
                .ForMember(dest => dest.AnFxRate, s => s.MapFrom(s => s.AnFxrate))
                .ForMember(dest => dest.Items, s => s.MapFrom(s => s.THeMoveItem.Where(x => x.AcVatCodeNavigation != null && x.AcVatCodeNavigation.AcIsVatcalc == TConst.flagTrue && x.AcVatCodeNavigation.AcIsVatcount == TConst.flagTrue && x.AcVatCodeNavigation.AcVatcalcReceiver == TConst.flagTrue && x.AcVatCodeNavigation.AcActive == TConst.flagTrue)))
                .ForMember(dest => dest.AcNumReg, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcLinkDocName1 : string.Empty))
                .ForMember(dest => dest.AcCRDocTypeName, s => s.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcLinkDocName2 : string.Empty))
                .ForMember(dest => dest.AcUserName, s => s.MapFrom(s => s.AnUserInsNavigation != null && s.AnUserInsNavigation.THeSetSubjContactNavigation != null ? s.AnUserInsNavigation.THeSetSubjContactNavigation.AcPost.Trim() : string.Empty))
                .ForMember(dest => dest.AnQID, s => s.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.Complaint, s => s.MapFrom(s => s.AcStornoType))

                .ForMember(dest => dest.ContactPerson3, s => s.MapFrom(s => s.AcContactPrsn))
                .ForMember(dest => dest.AcContactPrsn3, s => s.MapFrom(s => s.AcContactPrsn3))
                .ForMember( dest => dest.AcInvoiceText
                                                  , opt => opt.MapFrom( ( s, dest, destMember, context ) =>
                                                                        {
                                                                            // The null check keeps a move that was never
                                                                            // fiscalised from failing the mapping.
                                                                            return s.THeMoveFiscalisation != null
                                                                                ? s.THeMoveFiscalisation.AcInvoiceText
                                                                                : string.Empty;
                                                                        } ) )
                .ForMember( dest => dest.TaxData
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
                                                                                , BaseAmount = t.Sum( item => item.AnPvvatbase )
                                                                                , TaxAmount = t.Sum( item => item.AnPvocvat )
                                                                                , PayAmount = t.Sum( item => item.AnPvforPay )
                                                                              } ) ) )
                .ForMember(dest => dest.Invoice, opt => opt.MapFrom(s => s.AcProtocol))
                .ReverseMap().ForMember(m => m.AcAlias, c => c.Ignore());
        }
    }
}

/*
 * Registers the back-office object maps on the AutoMapper configuration expression passed in, so
 * they take effect once that configuration is built. Each CreateMap names a source and destination
 * pair, and its ForMember calls override only the members that need renaming, null guards,
 * code-to-flag conversion or formatting. Members that are not listed fall back to AutoMapper's
 * match by name. Text dates are formatted with the Localizer.Loc formats each time an object is
 * mapped, so the output follows the active localization. Null dates and missing related parties
 * become empty strings rather than nulls.
 */
using System.Linq;
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice
{
    /// <summary>
    /// AutoMapper configuration.
    /// </summary>
    public static partial class AutoMapperConfiguration
    {
        /// <summary>
        /// Perform mappings.
        /// </summary>
        public static void MappingsPerform(IMapperConfigurationExpression a)
        {
            {
                // AdvancePaymentValue takes the first "B" link from the move's own links, then
                // from the linked-move links, and is 0 when neither has one. IssuerLocation is
                // empty when Issuer is null; otherwise each part is trimmed, or "/" when
                // empty, and joined with ", ". For example, address " Main 1 ", zip "2000" and no
                // VAT give "Main 1, 2000, /". DiscountPercent is 0 when there is no issuer or no
                // rebate.
                a.CreateMap<PaMove, PaMoveMoldova>()
                    .ForMember(x => x.AdvancePaymentValue, opt => opt.MapFrom(x => x.PaLinkAcKeyMove.Any(a => a.Type == "B") ? x.PaLinkAcKeyMove.First(a => a.Type == "B").Value :
                        x.PaLinkAcKeyLnkMove.Any(a => a.Type == "B") ? x.PaLinkAcKeyLnkMove.First(a => a.Type == "B").Value : 0))
                    .ForMember(x => x.IssuerId, opt => opt.MapFrom(x => x.IssuerId))
                    .ForMember(x => x.IssuerName, opt => opt.MapFrom(x => x.Issuer == null ? string.Empty : x.Issuer.Name))
                    .ForMember(x => x.DateVAT, opt => opt.MapFrom(x => x.DateVAT))
                    .ForMember(x => x.DiscountPercent, opt => opt.MapFrom(x => x.Issuer == null || !x.Issuer.Rabate.HasValue ? 0 : x.Issuer.Rabate.Value))
                    .ForMember(x => x.IssuerLocation, opt => opt.MapFrom(x => x.Issuer != null ?
                        (!string.IsNullOrEmpty(x.Issuer.Address) ? x.Issuer.Address.Trim() : "/") + ", " +
                        (!string.IsNullOrEmpty(x.Issuer.ZipCode) ? x.Issuer.ZipCode.Trim() : "/") + ", " +
                        (!string.IsNullOrEmpty(x.Issuer.VAT) ? x.Issuer.VAT.Trim() : "/") : string.Empty))
                    .ForMember(x => x.PAConnections, opt => opt.MapFrom(x => x.AdvancePaymentConnections))
                    ;

                // FiscalStatus becomes true only for the code "4"; any other value, null included,
                // gives false. In HasOriginalInvoice, && binds tighter than ||, so each link
                // collection gets its own null check before it is searched for an "MS" link.
                // Either collection having one is enough. Status shows the Confirmed text only for
                // "P", and every other status shows NotConfirmed. PriceText is mapped straight
                // from Price, so its text form is left to AutoMapper's conversion.
                a.CreateMap<PaMove, PaMoveOverviewInvoice>()
                    .ForMember(x => x.DateText, opt => opt.MapFrom(x => x.Date.HasValue ? x.Date.Value.ToString(Localizer.Loc.DateFormat) : string.Empty))
                    .ForMember(x => x.ExpectedDeliveryDateText, opt => opt.MapFrom(x => x.ExpectedDeliveryDate.HasValue ? x.ExpectedDeliveryDate.Value.ToString(Localizer.Loc.DateFormat) : string.Empty))
                    .ForMember(x => x.AcKeyText, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
                    .ForMember(x => x.FiscalStatus, opt => opt.MapFrom(x => x.FiscalStatus == "4"))
                    .ForMember(x => x.IssuerName, opt => opt.MapFrom(x => x.Issuer != null ? x.Issuer.Name : string.Empty))
                    .ForMember(x => x.ThirdPartyId, opt => opt.MapFrom(x => x.ThirdPartyId))
                    .ForMember(x => x.ThirdPartyName, opt => opt.MapFrom(x => x.ThirdParty != null ? x.ThirdParty.Name : string.Empty))
                    .ForMember(x => x.ReceiverId, opt => opt.MapFrom(x => x.ReceiverId))
                    .ForMember(x => x.ReceiverName, opt => opt.MapFrom(x => x.Receiver != null ? x.Receiver.Name : string.Empty))
                    .ForMember(x => x.HasOriginalInvoice, opt => opt.MapFrom(x => x.PaLinkAcKeyMove != null && x.PaLinkAcKeyMove.Any(a => a.Type == "MS") || x.PaLinkAcKeyLnkMove != null && x.PaLinkAcKeyLnkMove.Any(a => a.Type == "MS")))
                    .ForMember(x => x.PriceText, opt => opt.MapFrom(x => x.Price))
                    .ForMember(x => x.Status, opt => opt.MapFrom(x => x.Status == "P" ? Localizer.Loc.Confirmed : Localizer.Loc.NotConfirmed))
                    ;

                // Maps the response type onto itself: matching members are copied by name and the
                // derived text fields are filled in. Date is formatted without a null check, while
                // SdcTimeText is empty when SDCTime has no value. AcKeyText goes through the same
                // InvoiceHelper.FormatAcKey call as the invoice overview, so both show keys the
                // same way.
                a.CreateMap<PaMoveAdvancePaymentLinksResponse, PaMoveAdvancePaymentLinksResponse>()
                    .ForMember(x => x.DateText, opt => opt.MapFrom(x => x.Date.ToString(Localizer.Loc.DateFormat)))
                    .ForMember(x => x.SdcTimeText, opt => opt.MapFrom(x => x.SDCTime.HasValue ? x.SDCTime.Value.ToString(Localizer.Loc.DateFormat) : string.Empty))
                    .ForMember(x => x.AcKeyText, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)));

                // The UI filter model's plain selections SetOfItem, Warehouse, DocType and Subject
                // are renamed to the grid filter's Id-suffixed members. Any member with the same
                // name on both sides is copied by convention.
                a.CreateMap<StockGridFilterModel, StockGridFilter>()
                        .ForMember(x => x.SetOfItemId, opt => opt.MapFrom(x => x.SetOfItem))
                        .ForMember(x => x.WarehouseId, opt => opt.MapFrom(x => x.Warehouse))
                        .ForMember(x => x.DocumentTypeId, opt => opt.MapFrom(x => x.DocType))
                        .ForMember(x => x.SubjectId, opt => opt.MapFrom(x => x.Subject));

                // Uses the same renames as the stock grid filter except document type, which has
                // no override here, so the card filter takes only item set, warehouse and subject
                // selections.
                a.CreateMap<StockGridFilterModel, StockCardGridFilter>()
                        .ForMember(x => x.SetOfItemId, opt => opt.MapFrom(x => x.SetOfItem))
                        .ForMember(x => x.WarehouseId, opt => opt.MapFrom(x => x.Warehouse))
                        .ForMember(x => x.SubjectId, opt => opt.MapFrom(x => x.Subject));

                // The operation code goes through the ToWorkPlaceCashOperationString extension,
                // and the subsequent delivery type goes through
                // WorkPlaceCashDeliveryType.ToString. AdDateTime uses the date-and-time format, so
                // the time of day is kept. A missing value gives an empty string.
                a.CreateMap<PaFiscalWorkPlaceCash, PaFiscalWorkPlaceCashModel>()
                    .ForMember(x => x.AcOperationText, opt => opt.MapFrom(x => x.AcOperation.ToWorkPlaceCashOperationString()))
                    .ForMember(x => x.AcSubseqDelivTypeText, opt => opt.MapFrom(x => WorkPlaceCashDeliveryType.ToString(x.AcSubseqDelivType)))
                    .ForMember(x => x.AdDateTimeText, opt => opt.MapFrom(x => x.AdDateTime.HasValue ? x.AdDateTime.Value.ToString(Localizer.Loc.DateTimeFormat) : string.Empty));


                // The receiver, issuer and consignee names come straight from the Ac-prefixed
                // source fields, with no lookup or trimming. AdDateText is empty when AdDate has
                // no value.
                a.CreateMap<PaCancelInvoiceData, PaCancelInvoiceDataModel>()
                    .ForMember(x => x.AdDateText, opt => opt.MapFrom(x => x.AdDate.HasValue ? x.AdDate.Value.ToString(Localizer.Loc.DateFormat) : string.Empty))
                    .ForMember(x => x.ReceiverName, opt => opt.MapFrom(x => x.AcReceiver))
                    .ForMember(x => x.IssuerName, opt => opt.MapFrom(x => x.AcIssuer))
                    .ForMember(x => x.ConsigneeName, opt => opt.MapFrom(x => x.AcConsignee));
            }
        }
    }
}

/*
 * Registers the AutoMapper maps that turn database rows into web API contracts, and one
 * payment-method map back again, all from inside the partial method
 * MapConnectionsAndPaymentMethods on this Profile. Three maps build PaConnectionDataPoc links
 * between documents, orders and moves. Others cover payment methods, value/label lists for
 * currencies, delivery methods and users, statements, and the documents linked to moves and
 * orders. The last map covers advance-payment links. None of the maps calls another, so they can
 * be registered in any order; only the maps registered by the time the configuration is built are
 * available to an IMapper.
 */
using AutoMapper;
using SELTATIX.Exports.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Helpers;
using System;
using System.ComponentModel;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;

namespace LanreVex.WebApi
{
    public partial class AutoMapperPOCConfiguration : Profile
    {
        /// <summary>
        /// Each CreateMap registers one source/destination pair, and its ForMember expressions run
        /// per mapped object. The conditional expressions choose a value from whichever navigation
        /// is loaded, in the order written. Members not named in a ForMember are matched by
        /// AutoMapper's name convention.
        /// </summary>
        partial void MapConnectionsAndPaymentMethods()
        {

            // AclnkkeyView and AckeyView are each configured twice; AutoMapper keeps the later ForMember
            // for a member, so the formatted keys are what gets mapped.
            CreateMap<WebApiDomain.Models.THeLinkMoveItemOrderItem, PaConnectionDataPoc>()
                .ForMember(opt => opt.AclnkkeyView, opt => opt.MapFrom(s => s.Aclnkkey))
                .ForMember(opt => opt.AclnkkeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.Aclnkkey)))
                .ForMember(opt => opt.AckeyView, opt => opt.MapFrom(s => s.Ackey))
                .ForMember(opt => opt.AckeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.Ackey)))
                .ForMember(opt => opt.Date, opt => opt.MapFrom(s => s.Addate))
                .ForMember(opt => opt.Acvalue, opt => opt.MapFrom(s => s.Acvalue))
                .ForMember(opt => opt.TypeOfDocument, opt => opt.MapFrom(s =>
                    s.AclnkkeyNavigation != null ?
                        TypeOfDocumentHelper.GetTypeOfDocument(
                            s.AclnkkeyNavigation.AcDocTypeNavigation.AcSetOf.Trim(),
                            s.AclnkkeyNavigation.AcDocTypeNavigation.AcType.Trim(),
                            s.AclnkkeyNavigation.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                            s.AclnkkeyNavigation.AcDocTypeNavigation.AcIsDoc.Trim(),
                            s.AclnkkeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) :
                        s.AckeyNavigation != null ?
                            TypeOfDocumentHelper.GetTypeOfDocument(
                                s.AckeyNavigation.AcDocTypeNavigation.AcSetOf.Trim(),
                                s.AckeyNavigation.AcDocTypeNavigation.AcType.Trim(),
                                s.AckeyNavigation.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                                s.AckeyNavigation.AcDocTypeNavigation.AcIsDoc.Trim(),
                                s.AckeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null));

            // Links between order lines (OrderV2Controller.GetOrderLinks), as the map above; the
            // document type only where the linked order's type is loaded.
            CreateMap<WebApiDomain.Models.THeLinkOrderItemOrderItem, PaConnectionDataPoc>()
                .ForMember(opt => opt.AclnkkeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcLnkKey)))
                .ForMember(opt => opt.AckeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKey)))
                .ForMember(opt => opt.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(opt => opt.TypeOfDocument, opt => opt.MapFrom(s =>
                    s.AcLnkKeyNavigation != null && s.AcLnkKeyNavigation.AcDocTypeNavigation != null ?
                        TypeOfDocumentHelper.GetTypeOfDocument(
                            s.AcLnkKeyNavigation.AcDocTypeNavigation.AcSetOf.Trim(),
                            s.AcLnkKeyNavigation.AcDocTypeNavigation.AcType.Trim(),
                            s.AcLnkKeyNavigation.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                            s.AcLnkKeyNavigation.AcDocTypeNavigation.AcIsDoc.Trim(),
                            s.AcLnkKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) :
                        s.AcKeyNavigation != null && s.AcKeyNavigation.AcDocTypeNavigation != null ?
                            TypeOfDocumentHelper.GetTypeOfDocument(
                                s.AcKeyNavigation.AcDocTypeNavigation.AcSetOf.Trim(),
                                s.AcKeyNavigation.AcDocTypeNavigation.AcType.Trim(),
                                s.AcKeyNavigation.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                                s.AcKeyNavigation.AcDocTypeNavigation.AcIsDoc.Trim(),
                                s.AcKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null));

            // Ackey and AckeyView are copied here without FormatAcKey, so keys from THeMove keep
            // their stored form, unlike the other two connection maps.
            CreateMap<WebApiDomain.Models.THeMove, PaConnectionDataPoc>()
                .ForMember(opt => opt.Ackey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(opt => opt.AckeyView, opt => opt.MapFrom(s => s.AcKeyView))
                .ForMember(opt => opt.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(opt => opt.Acvalue, opt => opt.MapFrom(s => s.AnForPay))
                .ForMember(opt => opt.TypeOfDocument, opt => opt.MapFrom(s =>
                    s.AcDocTypeNavigation != null ?
                        TypeOfDocumentHelper.GetTypeOfDocument(
                            s.AcDocTypeNavigation.AcSetOf.Trim(),
                            s.AcDocTypeNavigation.AcType.Trim(),
                            s.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                            s.AcDocTypeNavigation.AcIsDoc.Trim(),
                            s.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null))
                .ForMember(opt => opt.Aclnkkey, opt => opt.Ignore())
                .ForMember(opt => opt.AclnkkeyView, opt => opt.Ignore());

            // Copies each Ac-prefixed column into the member of the same name without the prefix,
            // with no trimming or conversion. Unlike the PaPaymentMethod map further down, there
            // is no active flag here.
            CreateMap<WebApiDomain.Models.VHeSetPayMet, PaymentMethodDto>()
                .ForMember(opt => opt.PaymentMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.SetOf, opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(opt => opt.FiscalGroupMn, opt => opt.MapFrom(s => s.AcFiscalGroupMn))
                .ForMember(opt => opt.FiscalGroup, opt => opt.MapFrom(s => s.AcFiscalGroup))
                .ForMember(opt => opt.PaymentType, opt => opt.MapFrom(s => s.AcPaymentType))
                .ForMember(opt => opt.SlipType, opt => opt.MapFrom(s => s.AcSlipType))
                .ForMember(opt => opt.Icon, opt => opt.MapFrom(s => s.AcIcon));

            // Currencies become value/label pairs: the currency code is the Value and the trimmed
            // name is the Label, so a name stored as "Euro   " is returned as "Euro".
            // FormattedValue is ignored so AutoMapper's configuration validation does not report
            // it as unmapped, and it keeps its default.
            CreateMap<WebApiDomain.Models.VHeSetCurrency, ValueLabelDto<string>>()
                .ForMember(opt => opt.Value, opt => opt.MapFrom(x => x.AcCurrency))
                .ForMember(opt => opt.Label, opt => opt.MapFrom(x => x.AcName.Trim()))
                .ForMember(opt => opt.FormattedValue, opt => opt.Ignore());

            // Delivery methods use the same value/label shape as currencies. The delivery code is
            // the Value, the trimmed name is the Label, and FormattedValue is left at its default.
            CreateMap<WebApiDomain.Models.THeSetDelMet, ValueLabelDto<string>>()
                .ForMember(opt => opt.Value, opt => opt.MapFrom(x => x.AcDelivery))
                .ForMember(opt => opt.Label, opt => opt.MapFrom(x => x.AcName.Trim()))
                .ForMember(opt => opt.FormattedValue, opt => opt.Ignore());


            // Users become value/label pairs, with AnUserId as the Value and the trimmed worker
            // name as the Label. The Value is not trimmed, while AcWorker is trimmed before it
            // becomes the Label.
            CreateMap<WebApiDomain.Models.VPaSysUsersSelect, ValueLabelDto<string>>()
                .ForMember(opt => opt.Value, opt => opt.MapFrom(x => x.AnUserId))
                .ForMember(opt => opt.Label, opt => opt.MapFrom(x => x.AcWorker.Trim()))
                .ForMember(opt => opt.FormattedValue, opt => opt.Ignore());

            // PaymentMethodV2Controller and DocumentTypeController: the members of the map above,
            // and the active flag, both ways.
            CreateMap<WebApiDomain.Models.VHeSetPayMet, PaPaymentMethod>()
                .ForMember(opt => opt.PaymentMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.SetOf, opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(opt => opt.FiscalGroupMn, opt => opt.MapFrom(s => s.AcFiscalGroupMn))
                .ForMember(opt => opt.FiscalGroup, opt => opt.MapFrom(s => s.AcFiscalGroup))
                .ForMember(opt => opt.PaymentType, opt => opt.MapFrom(s => s.AcPaymentType))
                .ForMember(opt => opt.SlipType, opt => opt.MapFrom(s => s.AcSlipType))
                .ForMember(opt => opt.Icon, opt => opt.MapFrom(s => s.AcIcon))
                .ForMember(opt => opt.Active, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
                .IgnoreAllNonExisting();
            // Writes a PaPaymentMethod back onto the view model, member for member, as the reverse
            // of the map above. Active is turned back into the stored flag by BooleanToFlag, the
            // counterpart of the FlagToBoolean call in the forward map. MemberList.None turns off
            // the unmapped-member check, so view columns not listed here are left as the
            // destination already holds them.
            CreateMap<PaPaymentMethod, WebApiDomain.Models.VHeSetPayMet>(MemberList.None)
                .ForMember(opt => opt.AcPayMethod, opt => opt.MapFrom(s => s.PaymentMethod))
                .ForMember(opt => opt.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(opt => opt.AcSetOf, opt => opt.MapFrom(s => s.SetOf))
                .ForMember(opt => opt.AcFiscalGroupMn, opt => opt.MapFrom(s => s.FiscalGroupMn))
                .ForMember(opt => opt.AcFiscalGroup, opt => opt.MapFrom(s => s.FiscalGroup))
                .ForMember(opt => opt.AcPaymentType, opt => opt.MapFrom(s => s.PaymentType))
                .ForMember(opt => opt.AcSlipType, opt => opt.MapFrom(s => s.SlipType))
                .ForMember(opt => opt.AcIcon, opt => opt.MapFrom(s => s.Icon))
                .ForMember(opt => opt.AcActive, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.Active)));

            // Statement and Name are copied as stored, and only Description is trimmed, so
            // trailing padding stays on the first two. Any other StatementDto members are matched
            // by name.
            CreateMap<WebApiDomain.Models.THeSetDocText, StatementDto>()
                .ForMember(opt => opt.Statement, opt => opt.MapFrom(x => x.Acstatement))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(x => x.Acname))
                .ForMember(opt => opt.Description, opt => opt.MapFrom(x => x.AcDesc.Trim()))
                ;

            // When AnDocument is null, the key, view key and clerk title fall back to an empty
            // string and the date to its default, while both ids still map. AcKey and DocumentAcKey
            // both take the raw AcKey.
            CreateMap<WebApiDomain.Models.DocumentSystem.TMnLinkMnemoMove, InvoiceDocument>()
                .ForMember(opt => opt.AcKey, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKey : string.Empty))
                .ForMember(opt => opt.AcKeyView, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKeyView : string.Empty))
                .ForMember(opt => opt.Date, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AdTimeIns : null))
                .ForMember(opt => opt.MoveQid, opt => opt.MapFrom(x => x.AnMoveQid))
                .ForMember(opt => opt.DocumentQid, opt => opt.MapFrom(x => x.AnDocumentQid))
                .ForMember(opt => opt.DocumentAcKey, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKey : string.Empty))
                .ForMember(opt => opt.User, opt => opt.MapFrom(x => x.AnDocument != null && x.AnDocument.AnClerkUser != null ? x.AnDocument.AnClerkUser.AcTitle : string.Empty));

            // The same for the documents linked to an order; MoveQid takes the order's id.
            CreateMap<WebApiDomain.Models.TMnLinkMnemoOrder, InvoiceDocument>()
                .ForMember(opt => opt.AcKey, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKey : string.Empty))
                .ForMember(opt => opt.AcKeyView, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKeyView : string.Empty))
                .ForMember(opt => opt.Date, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AdTimeIns : null))
                .ForMember(opt => opt.MoveQid, opt => opt.MapFrom(x => x.AnOrderQid))
                .ForMember(opt => opt.DocumentQid, opt => opt.MapFrom(x => x.AnDocumentQid))
                .ForMember(opt => opt.DocumentAcKey, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKey : string.Empty))
                .ForMember(opt => opt.User, opt => opt.MapFrom(x => x.AnDocument != null && x.AnDocument.AnClerkUser != null ? x.AnDocument.AnClerkUser.AcTitle : string.Empty));

            // AcKeyView is built from AcKey with FormatAcKey rather than read from the response.
            // The three flags become booleans by an exact comparison with "T", so "t", " T", "F"
            // or null all map to false. The remaining members map by name.
            CreateMap<PaMoveAdvancePaymentLinksResponse, AdvancePaymentLink>()
                .ForMember(opt => opt.AcKeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKey)))
                .ForMember(opt => opt.Marked, opt => opt.MapFrom(s => s.Marked == "T"))
                .ForMember(opt => opt.UseDoc1Doc2, opt => opt.MapFrom(s => s.UseDoc1Doc2 == "T"))
                .ForMember(opt => opt.UseDateVatFromInvoice, opt => opt.MapFrom(s => s.UseDateVatFromInvoice == "T"));
        }
    }
}

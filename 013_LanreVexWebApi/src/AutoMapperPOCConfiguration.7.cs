using AutoMapper;
using SELTATIX.Exports.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.ExportModels;
using LanreVex.WebApi.Contracts.v2.BookKeeping;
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
        /// All maps are registered in the constructor, the usual place for a Profile to set them
        /// up.
        /// </summary>
        public AutoMapperPOCConfiguration()
        {
            // Maps a document view row to the connection DTO. When AcKeyNavigation is null,
            // CodeSugHeshbonit stays null; when it is set, AcDocTypeNavigation and all five type
            // fields must be non-null, or the Trim calls throw.
            CreateMap<WebApiDomain.Models.VHeViewDocMove, PaConnectionDataPoc>()
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcWhereKey)))
                .ForMember(opt => opt.AdTaarikh, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(opt => opt.AnSchoma, opt => opt.MapFrom(s => s.AnForPay))
                .ForMember(opt => opt.CodeSugHeshbonit, opt => opt.MapFrom(s =>
                    s.AcKeyNavigation != null ?
                        TypeOfDocumentHelper.GetTypeOfDocument(
                            s.AcKeyNavigation.AcDocTypeNavigation.AcSetOf.Trim(),
                            s.AcKeyNavigation.AcDocTypeNavigation.AcType.Trim(),
                            s.AcKeyNavigation.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                            s.AcKeyNavigation.AcDocTypeNavigation.AcIsDoc.Trim(),
                            s.AcKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null));

            // Arayit and Acharait are each configured twice; AutoMapper keeps the later ForMember
            // for a member, so the formatted keys are what gets mapped.
            CreateMap<WebApiDomain.Models.THeLinkMoveItemOrderItem, PaConnectionDataPoc>()
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(s => s.Aclnkkey))
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.Aclnkkey)))
                .ForMember(opt => opt.Acharait, opt => opt.MapFrom(s => s.Ackey))
                .ForMember(opt => opt.Acharait, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.Ackey)))
                .ForMember(opt => opt.AdTaarikh, opt => opt.MapFrom(s => s.Addate))
                .ForMember(opt => opt.AnSchoma, opt => opt.MapFrom(s => s.Acvalue))
                .ForMember(opt => opt.CodeSugHeshbonit, opt => opt.MapFrom(s =>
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

            // Arayit and Acharait are copied here without FormatAcKey, so keys from THeMove keep
            // their stored form, unlike the other two connection maps.
            CreateMap<WebApiDomain.Models.THeMove, PaConnectionDataPoc>()
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(opt => opt.Acharait, opt => opt.MapFrom(s => s.AcKeyView))
                .ForMember(opt => opt.AdTaarikh, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(opt => opt.AnSchoma, opt => opt.MapFrom(s => s.AnForPay))
                .ForMember(opt => opt.CodeSugHeshbonit, opt => opt.MapFrom(s =>
                    s.AcDocTypeNavigation != null ?
                        TypeOfDocumentHelper.GetTypeOfDocument(
                            s.AcDocTypeNavigation.AcSetOf.Trim(),
                            s.AcDocTypeNavigation.AcType.Trim(),
                            s.AcDocTypeNavigation.AcTypeOfDoc.Trim(),
                            s.AcDocTypeNavigation.AcIsDoc.Trim(),
                            s.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null));

            // Every member is mapped one to one by name, so this map gives the same result as
            // AutoMapper's default name matching.
            CreateMap<WebApiDomain.Models.VHeSetPayMet, PaymentMethodDto>()
                .ForMember(opt => opt.AcPayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(opt => opt.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcSetOf, opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(opt => opt.AcFiscalGroupMn, opt => opt.MapFrom(s => s.AcFiscalGroupMn))
                .ForMember(opt => opt.AcFiscalGroup, opt => opt.MapFrom(s => s.AcFiscalGroup));

            // The label is trimmed but the currency code is passed through unchanged, so a padded
            // code stays padded. A null AcName throws.
            CreateMap<WebApiDomain.Models.VHeSetCurrency, ValueLabelDto<string>>()
                .ForMember(opt => opt.Value, opt => opt.MapFrom(x => x.AcCurrency))
                .ForMember(opt => opt.Label, opt => opt.MapFrom(x => x.AcName.Trim()));

            // As with currencies, only the label is trimmed; a null AcName throws.
            CreateMap<WebApiDomain.Models.THeSetDelMet, ValueLabelDto<string>>()
                .ForMember(opt => opt.Value, opt => opt.MapFrom(x => x.AcDelivery))
                .ForMember(opt => opt.Label, opt => opt.MapFrom(x => x.AcName.Trim()));


            // The user id becomes the value, and a null AcWorker throws on Trim.
            CreateMap<WebApiDomain.Models.VPaSysUsersSelect, ValueLabelDto<string>>()
                .ForMember(opt => opt.Value, opt => opt.MapFrom(x => x.AnUserId))
                .ForMember(opt => opt.Label, opt => opt.MapFrom(x => x.AcWorker.Trim()));

            // Only the description is trimmed; statement code and name are copied as stored. A
            // null AcDesc throws.
            CreateMap<WebApiDomain.Models.THeSetDocText, StatementDto>()
                .ForMember(opt => opt.StatementCode, opt => opt.MapFrom(x => x.Acstatement))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(x => x.Acname))
                .ForMember(opt => opt.DefaultValue, opt => opt.MapFrom(x => x.AcDesc.Trim()))
                ;

            // When AnDocument is null, the key, view key and clerk title fall back to an empty
            // string and the date to null, while both ids still map. Acharait and Arayit both take
            // the raw AcKey.
            CreateMap<WebApiDomain.Models.DocumentSystem.TMnLinkMnemoMove, InvoiceDocument>()
                .ForMember(opt => opt.Acharait, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKey : string.Empty))
                .ForMember(opt => opt.AcMisparHeshbonit, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKeyView : string.Empty))
                .ForMember(opt => opt.AdTaarich, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AdTimeIns : null))
                .ForMember(opt => opt.AnMisparSelForShura, opt => opt.MapFrom(x => x.AnMoveQid))
                .ForMember(opt => opt.AnMisparSelMishneh, opt => opt.MapFrom(x => x.AnDocumentQid))
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(x => x.AnDocument != null ? x.AnDocument.AcKey : string.Empty))
                .ForMember(opt => opt.AcRashemMaavidBak, opt => opt.MapFrom(x => x.AnDocument != null && x.AnDocument.AnClerkUser != null ? x.AnDocument.AnClerkUser.AcTitle : string.Empty));

            // The three flags are true only for the exact string "T"; null, "F", lowercase "t" or
            // "T" with padding all map to false.
            CreateMap<PaMoveAdvancePaymentLinksResponse, AdvancePaymentLink>()
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKey)))
                .ForMember(opt => opt.BHitkashrutBelvadMekorit, opt => opt.MapFrom(s => s.Marked == "T"))
                .ForMember(opt => opt.BHitkashrutBelvadMishne, opt => opt.MapFrom(s => s.UseDoc1Doc2 == "T"))
                .ForMember(opt => opt.BMaamLifiTkuftaShelKabala, opt => opt.MapFrom(s => s.UseDateVatFromInvoice == "T"));
        }
    }
}

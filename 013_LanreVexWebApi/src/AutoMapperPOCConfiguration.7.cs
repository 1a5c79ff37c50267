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
        private void Maps7()
        {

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
                                s.AckeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null))
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocNumber))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.Dt))
                .ForMember(d => d.DocumentType, opt => opt.MapFrom((src, dest) => src.DocType))
                .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKey))
                .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
                .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKey))
                .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.AclnkKeyView))
                .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
                .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValue))
                .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));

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
                            s.AcDocTypeNavigation.AcIsInternalMovmnt.Trim()) : null))
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.PosDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.CreationDate))
                .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.Qx))
                .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
                .ForMember(v => v.Date, opt => opt.MapFrom(m => m.DocPrepDate))
                .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.Doc1YyNumAdd))
                .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDoc));

            // Every member is mapped one to one by name, so this map gives the same result as
            // AutoMapper's default name matching.
            CreateMap<WebApiDomain.Models.VHeSetPayMet, PaymentMethodDto>()
                .ForMember(opt => opt.AcPayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(opt => opt.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcSetOf, opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(opt => opt.AcFiscalGroupMn, opt => opt.MapFrom(s => s.AcFiscalGroupMn))
                .ForMember(opt => opt.AcFiscalGroup, opt => opt.MapFrom(s => s.AcFiscalGroup))
                .ForMember(d => d.WfId, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.Name, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(d => d.InnerId, opt => opt.MapFrom((src, dest) => src.InnerId))
                .ForMember(d => d.Code, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(v => v.PaymentMethod, opt => opt.MapFrom(m => m.SetPayMet))
                .ForMember(v => v.SetOf, opt => opt.MapFrom(m => m.SetOf))
                .ForMember(v => v.FiscalGroupMn, opt => opt.MapFrom(m => m.FaSgName))
                .ForMember(v => v.FiscalGroup, opt => opt.MapFrom(m => m.FaSg));





            // Only the description is trimmed; statement code and name are copied as stored. A
            // null AcDesc throws.
            CreateMap<WebApiDomain.Models.THeSetDocText, StatementDto>()
                .ForMember(opt => opt.StatementCode, opt => opt.MapFrom(x => x.Acstatement))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(x => x.Acname))
                .ForMember(opt => opt.DefaultValue, opt => opt.MapFrom(x => x.AcDesc.Trim()))
                .ForMember(d => d.WfId, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.StatementText, opt => opt.MapFrom((src, dest) => src.Text))
                .ForMember(d => d.Code, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(m => m.Statement, opt => opt.MapFrom(m => m.DocText))
                .ForMember(m => m.Description, opt => opt.MapFrom(m => m.Netext))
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
                .ForMember(opt => opt.AcRashemMaavidBak, opt => opt.MapFrom(x => x.AnDocument != null && x.AnDocument.AnClerkUser != null ? x.AnDocument.AnClerkUser.AcTitle : string.Empty))
                .ForMember(d => d.WfId, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.DocType, opt => opt.MapFrom((src, dest) => src.UserName))
                .ForMember(d => d.Date, opt => opt.MapFrom((src, dest) => src.MaxDateDocVer))
                .ForMember(d => d.InnerDocTypeId, opt => opt.MapFrom((src, dest) => src.InnerDocTypeId))
                .ForMember(d => d.InnerDocVerId, opt => opt.MapFrom((src, dest) => src.InnerDocVerId))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.WfId1C, opt => opt.MapFrom((src, dest) => src.WfId1C))
                .ForMember(m => m.AcKey, opt => opt.MapFrom(m => m.AcKey))
                .ForMember(m => m.AcKeyView, opt => opt.MapFrom(m => m.AcKeyView))
                .ForMember(m => m.MoveQid, opt => opt.MapFrom(m => m.MnQx))
                .ForMember(m => m.DocumentQid, opt => opt.MapFrom(m => m.DocumentQx))
                .ForMember(m => m.DocumentAcKey, opt => opt.MapFrom(m => m.AcKeyDoc))
                .ForMember(m => m.User, opt => opt.MapFrom(m => m.SpisUser));

            // The three flags are true only for the exact string "T"; null, "F", lowercase "t" or
            // "T" with padding all map to false.
            CreateMap<PaMoveAdvancePaymentLinksResponse, AdvancePaymentLink>()
                .ForMember(opt => opt.Arayit, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKey)))
                .ForMember(opt => opt.BHitkashrutBelvadMekorit, opt => opt.MapFrom(s => s.Marked == "T"))
                .ForMember(opt => opt.BHitkashrutBelvadMishne, opt => opt.MapFrom(s => s.UseDoc1Doc2 == "T"))
                .ForMember(opt => opt.BMaamLifiTkuftaShelKabala, opt => opt.MapFrom(s => s.UseDateVatFromInvoice == "T"))
                .ForMember(d => d.InvoiceNumber, opt => opt.MapFrom((src, dest) => src.FacSeria.Join(src.FacCode, "-")))
                .ForMember(d => d.FacIsStorno, opt => opt.MapFrom((src, dest) => src.FacIsStorno == 1))
                .ForMember(d => d.CrIsStorno, opt => opt.MapFrom((src, dest) => src.CrIsStorno == 1))
                .ForMember(d => d.DtMove, opt => opt.MapFrom((src, dest) => src.DtMove == 1))
                .ForMember(d => d.AcKeyView, opt => opt.MapFrom(d => d.AcKeyView))
                .ForMember(d => d.Marked, opt => opt.MapFrom(d => d.Marked))
                .ForMember(d => d.UseDoc1Doc2, opt => opt.MapFrom(d => d.UseDoc1Doc2))
                .ForMember(d => d.UseDateVatFromInvoice, opt => opt.MapFrom(d => d.UseDateVatFromInvoice));
        }
    }
}

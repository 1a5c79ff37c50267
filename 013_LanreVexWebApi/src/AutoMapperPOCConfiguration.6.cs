using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using ReceivedBilIdentResultDto = LanreVex.WebApi.Contracts.v2.ReceivedBill.ReceivedBilIdentResultDto;
using ReceivedBillIdentDto = LanreVex.WebApi.Contracts.v2.ReceivedBill.ReceivedBillIdentDto;
using TaxBasicDto = LanreVex.WebApi.Contracts.v2.Tax.TaxBasicDto;
using TmnDocumentLinked = LanreVex.WebApi.Contracts.v2.ReceivedBill.LinkedDocumentDto;
using ValueLabelDto = LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>;

namespace LanreVex.WebApi
{
    public partial class AutoMapperPOCConfiguration : Profile
    {
        private void Maps6()
        {
            // For subjects looked up by department, a missing AcName2 gives an empty label,
            // whereas the map below falls back to the subject code itself.
            CreateMap<VHeSubjDeptLook, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcName2) ? string.Empty : s.AcName2.Trim()));

            // An empty or null AcName2 makes the label repeat AcSubject, so the list never shows a
            // blank entry.
            CreateMap<VHeSetSubj, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcName2) ? s.AcSubject : s.AcName2.Trim()));

            // Units of measure and cost drivers have no separate description, so the code serves
            // as both value and label.
            CreateMap<THeSetUm, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => s.AcUm));

            CreateMap<THeCostDrv, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => s.AcCostDrv));
            CreateMap<THeSetTax, TaxBasicDto>()
                .ForMember(d => d.AcVatCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(d => d.AnVat, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(d => d.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(d => d.TaxKind, opt => opt.MapFrom(src => src.Level3))
                .ForMember(v => v.VatCode, opt => opt.MapFrom(m => m.TaxId))
                .ForMember(v => v.Vat, opt => opt.MapFrom(m => m.TaxRate))
                .ForMember(v => v.Name, opt => opt.MapFrom(m => m.Name));

            CreateMap<TMnDocuments, TmnDocumentLinked>()
                .ForMember(d => d.AnDocId, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(d => d.AcStatus, opt => opt.MapFrom(s => s.AcStatus));




            // A link row is oriented so that whichever side has a loaded AcKeyNavigation becomes
            // AcKey, and the other key becomes AcLnkKey. When AcKeyNavigation is null, Ackey and
            // Aclnkkey are swapped in the output, so the view fields must follow the same test to
            // stay paired with their raw keys.
            CreateMap<THeLinkMoveMove, Contracts.PaConnectionDataPoc>()
              .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.Ackey : s.Aclnkkey))
              .ForMember(d => d.AcKeyView, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? InvoiceHelper.FormatAcKey(s.Ackey) : InvoiceHelper.FormatAcKey(s.Aclnkkey)))
              .ForMember(d => d.AcLnkKey, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.Aclnkkey : s.Ackey))
              .ForMember(d => d.AcLnkKeyView, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? InvoiceHelper.FormatAcKey(s.Aclnkkey) : InvoiceHelper.FormatAcKey(s.Ackey)))
              .ForMember(d => d.AmountDoc, opt => opt.MapFrom(s => s.Acvalue))
              .ForMember(d => d.AdDate, opt => opt.MapFrom(s => s.Addate))
              .ForMember(d => d.Origin, opt => opt.MapFrom(s => s.AcKeyNavigation != null && s.AcKeyNavigation.AcDocTypeNavigation != null ?
                    TypeOfDocumentHelper.GetTypeOfDocument(
                       s.AcKeyNavigation.AcDocTypeNavigation.AcSetOf,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcType,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcTypeOfDoc,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsDoc,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt) : s.AclnkkeyNavigation != null && s.AclnkkeyNavigation.AcDocTypeNavigation != null ? TypeOfDocumentHelper.GetTypeOfDocument(
                       s.AclnkkeyNavigation.AcDocTypeNavigation.AcSetOf,
                       s.AclnkkeyNavigation.AcDocTypeNavigation.AcType,
                       s.AclnkkeyNavigation.AcDocTypeNavigation.AcTypeOfDoc,
                       s.AclnkkeyNavigation.AcDocTypeNavigation.AcIsDoc,
                       s.AclnkkeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt) : null))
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
                .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValue))
                .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
                .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));

            CreateMap<VHeViewDocAdvance, Contracts.PaConnectionDataPoc>()
              .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
              .ForMember(d => d.AcKeyView, opt => opt.MapFrom(s => s.AcKeyView))
              .ForMember(d => d.AcWhereKey, opt => opt.MapFrom(s => s.AcWhereKey))
              .ForMember(d => d.AcWhereKeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcWhereKey)))
              .ForMember(d => d.AdDate, opt => opt.MapFrom(s => s.AdDate))
              .ForMember(d => d.AmountDoc, opt => opt.MapFrom(s => s.AnForPay))
              .ForMember(d => d.Origin, opt => opt.MapFrom(s => s.AcKeyNavigation != null ?
                    TypeOfDocumentHelper.GetTypeOfDocument(
                       s.AcKeyNavigation.AcDocTypeNavigation.AcSetOf,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcType,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcTypeOfDoc,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsDoc,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt) : null))
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.InstRef))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.DocMinDate))
                .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKeyValue))
                .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.ViewAcKeyValue))
                .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKeyValue))
                .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.ViewAclnkKeyValue))
                .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
                .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValueValue))
                .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));
        }
    }
}

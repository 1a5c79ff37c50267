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
    public class AutoMapperPOCConfiguration : Profile
    {
        public AutoMapperPOCConfiguration()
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
                .ForMember(d => d.AcName, opt => opt.MapFrom(s => s.AcName));

            CreateMap<TMnDocuments, TmnDocumentLinked>()
                .ForMember(d => d.AnDocId, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(d => d.AcStatus, opt => opt.MapFrom(s => s.AcStatus));

            CreateMap<THeSetItem, ReceivedBilIdentResultDto>()
                .ForMember(d => d.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(d => d.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(d => d.AnPrice, opt => opt.MapFrom(s => s.AnPrice));

            // AcSerialNo is read from the flattened item navigation field, not from the move row
            // itself.
            CreateMap<MoveItemWithExcise, ReceivedBillIdentDto>()
                .ForMember(d => d.AcCostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(d => d.AcDept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(d => d.AcSerialNo, opt => opt.MapFrom(s => s.TheSetItemNavigationAcSerialNo))
                .ForMember(d=>d.AcNote, opt => opt.MapFrom(s=> s.AcNote));

            // Already formatted keys and view keys are copied as they stand, with no call to
            // FormatAcKey.
            CreateMap<Contracts.PaLinkDoc, Contracts.PaConnectionDataPoc>()
               .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
               .ForMember(d => d.AcKeyView, opt => opt.MapFrom(s => s.AcKeyView))
               .ForMember(d => d.AcLnkKey, opt => opt.MapFrom(s => s.AcLnkKey))
               .ForMember(d => d.AcLnkKeyView, opt => opt.MapFrom(s => s.AcLnkKeyView))
               .ForMember(d => d.AmountDoc, opt => opt.MapFrom(s => s.AmountDoc));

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
                       s.AclnkkeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt) : null));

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
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt) : null));
            // Only the keys are mapped; other PaConnectionDataPoc members are left to AutoMapper's
            // name matching or stay at their defaults.
            CreateMap<VHeViewDocMove, Contracts.PaConnectionDataPoc>()
              .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
              .ForMember(d => d.AcKeyView, opt => opt.MapFrom(s => s.AcKeyView))
              .ForMember(d => d.AcWhereKey, opt => opt.MapFrom(s => s.AcWhereKey));
        }
    }
}

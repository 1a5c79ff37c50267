/*
 * Registers AutoMapper maps that turn lookup rows (departments, subjects, units of measure, cost
 * drivers, taxes) into value/label list items and tax DTOs, and turn document links and
 * advance-view rows into linked-document and connection records. Each map is declared once inside
 * this method and applied later by whatever mapper is built from the profile. Link maps choose the
 * key order and document type from the navigation properties that are loaded on the source row.
 */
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
        /// <summary>
        /// Every CreateMap call here adds to the profile's configuration, so the method must run
        /// while the profile is being constructed.
        /// </summary>
        partial void MapLookupsAndLinkedDocuments()
        {
            // The label is the trimmed AcName2 or an empty string, never the subject code: "
            // Sales " becomes "Sales" and null becomes "". FormattedValue is ignored, so the
            // mapper leaves it at its default.
            CreateMap<VHeSubjDeptLook, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcName2) ? string.Empty : s.AcName2.Trim()))
                .ForMember(d => d.FormattedValue, opt => opt.Ignore());

            // The department lists of the v1 controllers: the view's columns under the same names.
            CreateMap<VHeSubjDeptLook, Contracts.PaDepartment>()
                .IgnoreAllNonExisting();

            // Unlike the department map above, an empty or null AcName2 falls back to the subject
            // code, so a row with AcSubject "W01" and no name gets the label "W01".
            CreateMap<VHeSetSubj, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcName2) ? s.AcSubject : s.AcName2.Trim()))
                .ForMember(d => d.FormattedValue, opt => opt.Ignore());

            // The same for the invoice form's lists of departments and warehouses.
            CreateMap<VHeSetSubj, Contracts.v2.Move.MoveValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcName2) ? s.AcSubject : s.AcName2.Trim()))
                .ForMember(d => d.FormattedValue, opt => opt.Ignore());

            // A unit of measure has only its code here, so the same AcUm string fills both Value
            // and Label.
            CreateMap<THeSetUm, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(d => d.FormattedValue, opt => opt.Ignore());
            // The same as the map above, for the invoice form's list item type.
            CreateMap<THeSetUm, Contracts.v2.Move.MoveValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(d => d.FormattedValue, opt => opt.Ignore());

            // As with units, the cost driver code is both the value and the visible label.
            CreateMap<THeCostDrv, ValueLabelDto>()
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(d => d.Label, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(d => d.FormattedValue, opt => opt.Ignore());
            // Each tax field is mapped explicitly because the source and destination names differ.
            CreateMap<THeSetTax, TaxBasicDto>()
                .ForMember(v => v.VatCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(v => v.Vat, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName));

            // Files is ignored, so the mapper never sets it.
            CreateMap<TMnDocuments, TmnDocumentLinked>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(d => d.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(d => d.Files, opt => opt.Ignore());

            // A non-null AcKeyNavigation keeps the link's orientation; otherwise the two keys swap
            // places. With Ackey "A" and Aclnkkey "B", a loaded AcKeyNavigation gives Ackey "A"
            // and Aclnkkey "B", and a missing one gives Ackey "B" and Aclnkkey "A". Each View
            // field is the FormatAcKey form of the key in the matching position. TypeOfDocument
            // comes from AcKeyNavigation's document type when both it and its AcDocTypeNavigation
            // are present, then from AclnkkeyNavigation's, and is null when neither is present.
            CreateMap<THeLinkMoveMove, Contracts.PaConnectionDataPoc>()
              .ForMember(d => d.Ackey, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.Ackey : s.Aclnkkey))
              .ForMember(d => d.AckeyView, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? InvoiceHelper.FormatAcKey(s.Ackey) : InvoiceHelper.FormatAcKey(s.Aclnkkey)))
              .ForMember(d => d.Aclnkkey, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.Aclnkkey : s.Ackey))
              .ForMember(d => d.AclnkkeyView, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? InvoiceHelper.FormatAcKey(s.Aclnkkey) : InvoiceHelper.FormatAcKey(s.Ackey)))
              .ForMember(d => d.Acvalue, opt => opt.MapFrom(s => s.Acvalue))
              .ForMember(d => d.Date, opt => opt.MapFrom(s => s.Addate))
              .ForMember(d => d.TypeOfDocument, opt => opt.MapFrom(s => s.AcKeyNavigation != null && s.AcKeyNavigation.AcDocTypeNavigation != null ?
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

            // AckeyView is copied from the view as it stands, and only the linked key goes through
            // FormatAcKey. TypeOfDocument checks only AcKeyNavigation for null before reading its
            // document type. AnQid is ignored, so the mapper never sets it.
            CreateMap<VHeViewDocAdvance, Contracts.PaConnectionDataPoc>()
              .ForMember(d => d.Ackey, opt => opt.MapFrom(s => s.AcKeyValue))
              .ForMember(d => d.AckeyView, opt => opt.MapFrom(s => s.AcKeyView))
              .ForMember(d => d.Aclnkkey, opt => opt.MapFrom(s => s.AcWhereKey))
              .ForMember(d => d.AclnkkeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcWhereKey)))
              .ForMember(d => d.Date, opt => opt.MapFrom(s => s.AdDate))
              .ForMember(d => d.Acvalue, opt => opt.MapFrom(s => s.AcValueValue))
              .ForMember(d => d.TypeOfDocument, opt => opt.MapFrom(s => s.AcKeyNavigation != null ?
                    TypeOfDocumentHelper.GetTypeOfDocument(
                       s.AcKeyNavigation.AcDocTypeNavigation.AcSetOf,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcType,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcTypeOfDoc,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsDoc,
                       s.AcKeyNavigation.AcDocTypeNavigation.AcIsInternalMovmnt) : null))
                .ForMember(d => d.AnQid, opt => opt.Ignore());
        }
    }
}

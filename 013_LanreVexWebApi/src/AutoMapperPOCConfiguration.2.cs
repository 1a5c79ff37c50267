using LanreVex.WebApi.Configs;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.Tax;

namespace LanreVex.WebApi
{
    /// <summary>
    /// This profile holds the mappings from stored records to the service's returned shapes. One
    /// type may feed several destination shapes, as THeMove does for the list item, detail and
    /// linked-document shapes.
    /// </summary>
    public class AutoMapperPOCConfiguration : Profile
    {
        /// <summary>
        /// All maps are registered in the constructor. Keep one map per source and destination
        /// pair.
        /// </summary>
        public AutoMapperPOCConfiguration()
        {
            // The list shape flattens the supplier and warehouse columns that the detail shape
            // nests in sub-objects. Change both maps together so a bill reads the same in both
            // views. WithNds is true only when TaxSaleIn equals exactly 1.
            CreateMap<THeMove, ReceivedBillListItemDto>()
                .ForMember(dest => dest.Number, opt => opt.MapFrom((src, dest) => StringHelper.RecalculateDocCode(src.Code, PaDateFormatConfig.Date)))
                .ForMember(dest => dest.Date, opt => opt.MapFrom((src, dest) => src.InDate ?? src.PosDt))
                .ForMember(dest => dest.DeliveryDate, opt => opt.MapFrom((src, dest) => src.InDt))
                .ForMember(dest => dest.CreationDate, opt => opt.MapFrom((src, dest) => src.CreationDate))
                .ForMember(dest => dest.UpdateDate, opt => opt.MapFrom((src, dest) => src.UpdateDate))
                .ForMember(dest => dest.Supplier, opt => opt.MapFrom((src, dest) => src.Consig))
                .ForMember(dest => dest.SupplierCode, opt => opt.MapFrom((src, dest) => src.ConsigShipAddr))
                .ForMember(dest => dest.SupplierInn, opt => opt.MapFrom((src, dest) => src.ConsigShipAddrL98))
                .ForMember(dest => dest.SupplierKpp, opt => opt.MapFrom((src, dest) => src.ConsigShipTransG))
                .ForMember(dest => dest.SupplierAddress, opt => opt.MapFrom((src, dest) => src.ConsigShipAddrL17))
                .ForMember(dest => dest.Warehouse, opt => opt.MapFrom((src, dest) => src.RecSub))
                .ForMember(dest => dest.WarehouseCode, opt => opt.MapFrom((src, dest) => src.RecSubShipAddr))
                .ForMember(dest => dest.WarehouseAddress, opt => opt.MapFrom((src, dest) => src.RecSubShipAddrR98))
                .ForMember(dest => dest.WithNds, opt => opt.MapFrom((src, dest) => src.TaxSaleIn == 1))
                .ForMember(dest => dest.TransportDriver, opt => opt.MapFrom((src, dest) => src.CarrierMan))
                .ForMember(dest => dest.CostDriver, opt => opt.MapFrom((src, dest) => src.SenderSubLocation))
                .ForMember(dest => dest.Status, opt => opt.MapFrom((src, dest) => src.ChkStatus));


            // Most lookups follow one pattern: Value takes WfId and Label takes Code. THeSetUm,
            // THeCostDrv and THeSetDelMet below follow it too.
            CreateMap<VHeSetPayRefTemplate, ValueLabelDto<string>>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(dest => dest.Label, opt => opt.MapFrom((src, dest) => src.Code));

            // The detail map reads the source differently from the list map. Date falls back to
            // PosDt when InDate is null. DeliveryDate comes from PosDt and ArrivalDate from InDt,
            // while the list's DeliveryDate comes from InDt. Year is parsed from InDate's text
            // form, so it never uses the PosDt fallback.
            CreateMap<THeMove, ReceivedBillDto>()
                .ForMember(d => d.Year, opt => opt.MapFrom((src, dest) => DateTime.Parse(src.InDate.ToString()).Year))
                .ForMember(dest => dest.Number, opt => opt.MapFrom((src, dest) => StringHelper.RecalculateDocCode(src.Code, PaDateFormatConfig.Date)))
                .ForMember(dest => dest.Date, opt => opt.MapFrom((src, dest) => src.InDate ?? src.PosDt))
                .ForMember(dest => dest.DeliveryDate, opt => opt.MapFrom((src, dest) => src.PosDt))
                .ForMember(dest => dest.ArrivalDate, opt => opt.MapFrom((src, dest) => src.InDt))
                .ForMember(dest => dest.Supplier, opt => opt.MapFrom((src, dest) => src.Consig))
                .ForMember(dest => dest.Distributor, opt => opt.MapFrom((src, dest) => new ReceivedBillSupplierDto()
                {
                    Code = src.ConsigShipAddr,
                    Inn = src.ConsigShipAddrL98,
                    Kpp = src.ConsigShipTransG,
                    Address = src.ConsigShipAddrL17
                }))
                .ForMember(dest => dest.Consignee, opt => opt.MapFrom((src, dest) => StringHelper.RecalculateDocCode(src.Consig, PaDateFormatConfig.Date)))
                .ForMember(dest => dest.Warehouse, opt => opt.MapFrom((src, dest) => new ReceivedBillWarehouseDto()
                {
                    Code = src.RecSubShipAddr,
                    Name = src.RecSub,
                    Address = src.RecSubShipAddrR98
                }))
                .ForMember(dest => dest.WithNds, opt => opt.MapFrom((src, dest) => src.TaxSaleIn == 1))
                .ForMember(dest => dest.TransportDriver, opt => opt.MapFrom((src, dest) => new ReceivedBillDriverDto
                {
                    Code = src.CarrierMan,
                    Name = src.CarrierManL83,
                    Transport = src.CarrierManL84
                }))
                .ForMember(dest => dest.Delivery, opt => opt.MapFrom((src, dest) => new ReceivedBillDeliveryDto
                {
                    InnerId = src.DelMet.ToString(),
                    Code = src.DelMet.ToString()
                }))
                .ForMember(dest => dest.CostDriver, opt => opt.MapFrom((src, dest) => src.SenderSubLocation))
                .ForMember(dest => dest.OrderForm, opt => opt.MapFrom((src, dest) => new ReceivedBillOrderFormDto
                {
                    Code = src.DocMod,
                    Date = src.DocModDt
                }))
                .ForMember(dest => dest.PaymentMethod, opt => opt.MapFrom((src, dest) => new ReceivedBillPaymentMethodDto
                {
                    Code = src.PayMet.ToString()
                }));

            // Transport and PassportNumber come from address columns AddressL10 and AddressL81.
            // Only Passport feeds the passport series.
            CreateMap<VHeSetSubj, ReceivedBillDriverDto>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(dest => dest.Name, opt => opt.MapFrom((src, dest) => src.Name))
                .ForMember(dest => dest.Transport, opt => opt.MapFrom((src, dest) => src.AddressL10))
                .ForMember(dest => dest.PassportSeria, opt => opt.MapFrom((src, dest) => src.Passport))
                .ForMember(dest => dest.PassportNumber, opt => opt.MapFrom((src, dest) => src.AddressL81));

            // THeSetDocText also maps to StatementDto, which keys on WfId. In this lookup the key
            // is BeDocEvent, so the two shapes carry different identifiers for the same record.
            CreateMap<THeSetDocText, ValueLabelDto<string>>()
                .ForMember(dest => dest.Label, opt => opt.MapFrom((src, dest) => src.Text))
                .ForMember(dest => dest.Value, opt => opt.MapFrom((src, dest) => src.BeDocEvent));

            CreateMap<VPaSetDocType, ReceivedBillDocType>()
                .ForMember(dest => dest.TypeCode, opt => opt.MapFrom((src, dest) => src.WfDoc))
                .ForMember(dest => dest.TypeInnerId, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(dest => dest.TypeName, opt => opt.MapFrom((src, dest) => src.Name))
                .ForMember(dest => dest.Export, opt => opt.MapFrom((src, dest) => src.AdviceExp))
                .ForMember(dest => dest.IsExport, opt => opt.MapFrom((src, dest) => src.WfIsExpCust == 1))
                .ForMember(dest => dest.ImportWf, opt => opt.MapFrom((src, dest) => src.WfIsImp == 1))
                .ForMember(dest => dest.ExportWf, opt => opt.MapFrom((src, dest) => src.AdviceExp))
                .ForMember(dest => dest.IsExport107NA, opt => opt.MapFrom((src, dest) => src.WfIsExpDepClNotAdv == 1))
                .ForMember(dest => dest.Label107AN, opt => opt.MapFrom((src, dest) => src.UserNum3))
                .ForMember(dest => dest.IsExport107ANRecount, opt => opt.MapFrom((src, dest) => src.WfIsExpDepClAdvRecount == 1))
                .ForMember(dest => dest.CustomDocFlowSystemCode, opt => opt.MapFrom((src, dest) => src.WfExpIdDepCl))
                .ForMember(dest => dest.IsExport107V, opt => opt.MapFrom((src, dest) => src.WfIsExpDepCl == 1))
                .ForMember(dest => dest.ExportWfDepCl, opt => opt.MapFrom((src, dest) => src.UserNum2))
                .ForMember(dest => dest.IsExport108N, opt => opt.MapFrom((src, dest) => src.WfIsExpManClNotAdv == 1))
                .ForMember(dest => dest.Export108AN, opt => opt.MapFrom((src, dest) => src.UserNum0))
                .ForMember(dest => dest.Export108ANRecount, opt => opt.MapFrom((src, dest) => src.UserNum1))
                .ForMember(dest => dest.CustomDocFlowSystemCode, opt => opt.MapFrom((src, dest) => src.WfExpIdDepCl))
                .ForMember(dest => dest.IsExport108V, opt => opt.MapFrom((src, dest) => src.WfIsExpManCl == 1))
                .ForMember(dest => dest.ExportWfDepCl, opt => opt.MapFrom((src, dest) => src.WfExpManCl));

            CreateMap<VPaSysUsersSelect, ReceivedBillClerkDto>()
                .ForMember(dest => dest.InnerId, opt => opt.MapFrom((src, dest) => src.UserInnerId))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom((src, dest) => src.UserName));

            // Prices and sums come from the excise columns, not from plain item prices. Nds is the
            // item's own MoveItemNds.
            CreateMap<MoveItemWithExcise, ReceivedBillIdentDto>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom((src, dest) => src.MoveItemId))
                .ForMember(dest => dest.MoveId, opt => opt.MapFrom((src, dest) => src.MoveId))
                .ForMember(dest => dest.InnerItemId, opt => opt.MapFrom((src, dest) => src.MoveItemInnerId))
                .ForMember(dest => dest.DocNumber, opt => opt.MapFrom((src, dest) => src.ItemDocCode))
                .ForMember(dest => dest.DocDate, opt => opt.MapFrom((src, dest) => src.MoveItemDocDt))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom((src, dest) => src.InQnt))
                .ForMember(dest => dest.Movement, opt => opt.MapFrom((src, dest) => src.MovementCode))
                .ForMember(dest => dest.PriceWithNds, opt => opt.MapFrom((src, dest) => src.ExcisePriceNds))
                .ForMember(dest => dest.PriceWithoutNds, opt => opt.MapFrom((src, dest) => src.ExcisePrice))
                .ForMember(dest => dest.SumWithoutNds, opt => opt.MapFrom((src, dest) => src.ExciseAmount))
                .ForMember(dest => dest.SumWithNds, opt => opt.MapFrom((src, dest) => src.ExciseAmountNds))
                .ForMember(dest => dest.Nds, opt => opt.MapFrom((src, dest) => src.MoveItemNds))
                .ForMember(dest => dest.IdentCode, opt => opt.MapFrom((src, dest) => src.MarkCode))
                .ForMember(dest => dest.CRand, opt => opt.MapFrom((src, dest) => src.CRand))
                .ForMember(dest => dest.GTIN, opt => opt.MapFrom((src, dest) => src.GTIN))
                .ForMember(dest => dest.SerialNumber, opt => opt.MapFrom((src, dest) => src.SerialNumber));

            // This is the only map here using the single-argument expression form of MapFrom. The
            // other maps use resolver functions of source and destination, which AutoMapper runs
            // in memory and cannot turn into a query projection.
            CreateMap<THeSetTax, TaxBasicDto>()
                .ForMember(d => d.TaxKind, opt => opt.MapFrom(src => src.Level3));

            CreateMap<THeSetUm, ValueLabelDto<string>>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(dest => dest.Label, opt => opt.MapFrom((src, dest) => src.Code));


            // Departments are keyed by InnerDeptId and labelled by DeptName rather than by a code.
            CreateMap<VHeSubjDeptLook, ValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom((src, dest) => src.InnerDeptId))
                .ForMember(d => d.Label, opt => opt.MapFrom((src, dest) => src.DeptName));
            CreateMap<THeCostDrv, ValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.Label, opt => opt.MapFrom((src, dest) => src.Code));
            // VHeSetSubj also maps to ReceivedBillDriverDto. AutoMapper picks the map by the
            // source and destination pair, so the two do not clash. Here Value is InnerId, not
            // WfId as in most lookups.
            CreateMap<VHeSetSubj, ValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom((src, dest) => src.InnerId))
                .ForMember(d => d.Label, opt => opt.MapFrom((src, dest) => src.Code));

            // Coefficient, Movement and Amount come from the columns UserNum0, G1 and B07.
            CreateMap<THeSetItem, ReceivedBilIdentResultDto>()
                .ForMember(d => d.Coefficient, opt => opt.MapFrom((src, dest) => src.UserNum0))
                .ForMember(d => d.Movement, opt => opt.MapFrom((src, dest) => src.G1))
                .ForMember(d => d.Amount, opt => opt.MapFrom((src, dest) => src.B07));

            // VersionNumber is the inner version id, and UpdatedAt is the latest version date.
            CreateMap<TMnDocuments, LinkedDocumentDto>()
                .ForMember(d => d.WfType, opt => opt.MapFrom((src, dest) => src.WfTypeDoc))
                .ForMember(d => d.VersionNumber, opt => opt.MapFrom((src, dest) => src.InnerDocVerId))
                .ForMember(d => d.UpdatedAt, opt => opt.MapFrom((src, dest) => src.MaxDateDocVer));

            // Several sources map into PaConnectionDataPoc so that links of different origins
            // share one shape. Members not listed here are filled by AutoMapper's name matching,
            // or keep their default. Of these maps, only this one sets InnerId, and it takes it
            // from InnerId2.
            CreateMap<PaLinkDoc, PaConnectionDataPoc>()
                .ForMember(d => d.InnerId, opt => opt.MapFrom((src, dest) => src.InnerId2))
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocType))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode));

            // Link rows also set DocumentType, which the view-based maps leave unset.
            CreateMap<THeLinkMoveMove, PaConnectionDataPoc>()
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocNumber))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.Dt))
                .ForMember(d => d.DocumentType, opt => opt.MapFrom((src, dest) => src.DocType));

            // Advance and move views take the workflow name from InstRef and the earliest version
            // date from DocMinDate. The link tables use WfId and Dt instead.
            CreateMap<VHeViewDocAdvance, PaConnectionDataPoc>()
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.InstRef))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.DocMinDate));

            CreateMap<VHeViewDocMove, PaConnectionDataPoc>()
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.InstRef))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.DocMinDate));

            CreateMap<THeLinkMoveItemOrderItem, PaConnectionDataPoc>()
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocNumber))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.Dt))
                .ForMember(d => d.DocumentType, opt => opt.MapFrom((src, dest) => src.DocType));

            // Here the bill itself is listed as a linked document. Its number is the raw Code
            // without RecalculateDocCode, so it can differ from the Number shown in the bill maps.
            // Its date is PosDt, not InDate.
            CreateMap<THeMove, PaConnectionDataPoc>()
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.PosDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.CreationDate));

            // Name and Code both take Code. WfId and InnerId are passed through as separate
            // identifiers.
            CreateMap<VHeSetPayMet, PaymentMethodDto>()
                .ForMember(d => d.WfId, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.Name, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(d => d.InnerId, opt => opt.MapFrom((src, dest) => src.InnerId))
                .ForMember(d => d.Code, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(d => d.Name, opt => opt.MapFrom((src, dest) => src.Code));

            // UniversalId is converted to text because the lookup's value type is string.
            CreateMap<VHeSetCurrency, ValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom((src, dest) => src.UniversalId.ToString()))
                .ForMember(d => d.Label, opt => opt.MapFrom((src, dest) => src.Code));

            CreateMap<THeSetDelMet, ValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.Label, opt => opt.MapFrom((src, dest) => src.Code));

            // UserInnerId is converted to text for the same reason. ReceivedBillClerkDto keeps it
            // under InnerId as mapped by the clerk map.
            CreateMap<VPaSysUsersSelect, ValueLabelDto<string>>()
                .ForMember(d => d.Value, opt => opt.MapFrom((src, dest) => src.UserInnerId.ToString()))
                .ForMember(d => d.Label, opt => opt.MapFrom((src, dest) => src.UserName));

            // Code repeats WfId, so both members always hold the same value.
            CreateMap<THeSetDocText, StatementDto>()
                .ForMember(d => d.WfId, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.StatementText, opt => opt.MapFrom((src, dest) => src.Text))
                .ForMember(d => d.Code, opt => opt.MapFrom((src, dest) => src.WfId));

            // DocType is filled from UserName, and Date from the latest version date,
            // MaxDateDocVer.
            CreateMap<TMnLinkMnemoMove, InvoiceDocument>()
                .ForMember(d => d.WfId, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(d => d.DocType, opt => opt.MapFrom((src, dest) => src.UserName))
                .ForMember(d => d.Date, opt => opt.MapFrom((src, dest) => src.MaxDateDocVer))
                .ForMember(d => d.InnerDocTypeId, opt => opt.MapFrom((src, dest) => src.InnerDocTypeId))
                .ForMember(d => d.InnerDocVerId, opt => opt.MapFrom((src, dest) => src.InnerDocVerId))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.WfId1C, opt => opt.MapFrom((src, dest) => src.WfId1C));

            // InvoiceNumber comes from the Join helper with FacSeria, FacCode and a hyphen
            // separator. Each storno flag and DtMove is true only for the value 1.
            CreateMap<PaMoveAdvancePaymentLinksResponse, AdvancePaymentLink>()
                .ForMember(d => d.InvoiceNumber, opt => opt.MapFrom((src, dest) => src.FacSeria.Join(src.FacCode, "-")))
                .ForMember(d => d.FacIsStorno, opt => opt.MapFrom((src, dest) => src.FacIsStorno == 1))
                .ForMember(d => d.CrIsStorno, opt => opt.MapFrom((src, dest) => src.CrIsStorno == 1))
                .ForMember(d => d.DtMove, opt => opt.MapFrom((src, dest) => src.DtMove == 1));
        }
    }
}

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
    public partial class AutoMapperPOCConfiguration : Profile
    {
        /// <summary>
        /// All maps are registered in the constructor. Keep one map per source and destination
        /// pair.
        /// </summary>
        private void Maps2()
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
                .ForMember(dest => dest.Status, opt => opt.MapFrom((src, dest) => src.ChkStatus))
                .ForMember(m => m.AcKeyDisplay, opt => opt.MapFrom((s =>
                (s.VoidFlag != true ? "" : "Stornováno '") +
                (s.Subj == null ? "" : s.Subj +  " - " ) +
                (s.Doc1Acronym == null ? "" : s.Doc1Acronym) +
                (s.Doc1Yy == null ? "" : s.Doc1Yy.PadLeft(2 + s.Doc1Yy.Length, '0')) +
                (s.Doc1Num == null ? "" : s.Doc1Num.PadLeft(6 + s.Doc1Num.Length, '0')) +
                (s.Doc1NumAdd != null && s.Doc1NumAdd > 0 ? s.Doc1NumAdd.GetValueOrDefault().ToString() : "")
                +(s.VoidFlag != true ? "" : "'")
            )))
                .ForMember(m => m.DueDate, opt => opt.MapFrom(s => s.DateDue))
                .ForMember(m => m.OrderFormDate, opt => opt.MapFrom(s => s.Doc3Date))
                .ForMember(m => m.InvoiceDate, opt => opt.MapFrom(s => s.DateVat))
                .ForMember(m => m.IssueDate, opt => opt.MapFrom(s => s.DateCreate))
                .ForMember(m => m.ReceiverId, opt => opt.MapFrom(s => s.SubjAcKeyUser))
                .ForMember(v => v.StatusDisplay, opt => opt.MapFrom(s => s.StatusView))
                .ForMember(m => m.WayOfSale, opt => opt.MapFrom(s => s.PayMethodName))
                .ForMember(m => m.Price, opt => opt.MapFrom(s => s.Price))
                .ForMember(m => m.IssuerId, opt => opt.MapFrom(s => s.SubjAcKey))
                .ForMember(m => m.IssuerDisplay, opt => opt.MapFrom(s => s.SubjAcKeyView))
                .ForMember(m => m.Driver, opt => opt.MapFrom(s => s.SubjAcKeyDrv))
                .ForMember(m => m.CanceledInvoice, opt => opt.MapFrom(m => m.Doc1SetText == "Stornoodpovědní faktura"))
                .ForMember(m => m.Currency, opt => opt.MapFrom(m => m.CurrencyCode))
                .ForMember(m => m.PriceWithVAT, opt => opt.MapFrom(m => m.PriceWithVat))
                .ReverseMap();


            // Most lookups follow one pattern: Value takes WfId and Label takes Code. THeSetUm,
            // THeCostDrv and THeSetDelMet below follow it too.
            CreateMap<VHeSetPayRefTemplate, ValueLabelDto<string>>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom((src, dest) => src.WfId))
                .ForMember(dest => dest.Label, opt => opt.MapFrom((src, dest) => src.Code));


            // Transport and PassportNumber come from address columns AddressL10 and AddressL81.
            // Only Passport feeds the passport series.
            CreateMap<VHeSetSubj, ReceivedBillDriverDto>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom((src, dest) => src.Code))
                .ForMember(dest => dest.Name, opt => opt.MapFrom((src, dest) => src.Name))
                .ForMember(dest => dest.Transport, opt => opt.MapFrom((src, dest) => src.AddressL10))
                .ForMember(dest => dest.PassportSeria, opt => opt.MapFrom((src, dest) => src.Passport))
                .ForMember(dest => dest.PassportNumber, opt => opt.MapFrom((src, dest) => src.AddressL81))
                .ForMember(s => s.DriverName, opt => opt.MapFrom(x => x.AcSubject))
                .ForMember(s => s.DriverFIO, opt => opt.MapFrom(x => string.IsNullOrEmpty(x.AcName2) ? string.Empty : x.AcName2.Trim()))
                .ForMember(s => s.DriverAddress, opt => opt.MapFrom(x => x.AcAddress))
                .ForMember(s => s.DrivrrOrderNo, opt => opt.MapFrom(x => "???"))
                .ForMember(s => s.DriverPost, opt => opt.MapFrom(x => x.AcPost))
                .ForMember(m => m.DriverId, opt => opt.MapFrom(m => m.SubjAcKey))
                .ForMember(m => m.Address, opt => opt.MapFrom(m => m.SubjAddress))
                .ForMember(m => m.PostalCode, opt => opt.MapFrom(m => m.SubjPsc))
                .ForMember(m => m.TaxNumber, opt => opt.MapFrom(m => m.Euid))
                .ReverseMap();

            // THeSetDocText also maps to StatementDto, which keys on WfId. In this lookup the key
            // is BeDocEvent, so the two shapes carry different identifiers for the same record.
            CreateMap<THeSetDocText, ValueLabelDto<string>>()
                .ForMember(dest => dest.Label, opt => opt.MapFrom((src, dest) => src.Text))
                .ForMember(dest => dest.Value, opt => opt.MapFrom((src, dest) => src.BeDocEvent))
                .ReverseMap();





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
                .ForMember(d => d.Amount, opt => opt.MapFrom((src, dest) => src.B07))
                .ForMember(d => d.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(d => d.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(d => d.AnPrice, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(v => v.Ident, opt => opt.MapFrom(m => m.MoitIdent))
                .ForMember(v => v.Name, opt => opt.MapFrom(m => m.MoitName1))
                .ForMember(v => v.Price, opt => opt.MapFrom(m => m.MoitPrice));

            // VersionNumber is the inner version id, and UpdatedAt is the latest version date.
            CreateMap<TMnDocuments, LinkedDocumentDto>()
                .ForMember(d => d.WfType, opt => opt.MapFrom((src, dest) => src.WfTypeDoc))
                .ForMember(d => d.VersionNumber, opt => opt.MapFrom((src, dest) => src.InnerDocVerId))
                .ForMember(d => d.UpdatedAt, opt => opt.MapFrom((src, dest) => src.MaxDateDocVer))
                .ForMember(v => v.Id, opt => opt.MapFrom(m => m.MnDocQx))
                .ForMember(v => v.AcKey, opt => opt.MapFrom(m => m.MnDocInQx))
                .ForMember(v => v.Status, opt => opt.MapFrom(m => m.MnStatus));

            // Several sources map into PaConnectionDataPoc so that links of different origins
            // share one shape. Members not listed here are filled by AutoMapper's name matching,
            // or keep their default. Of these maps, only this one sets InnerId, and it takes it
            // from InnerId2.
            CreateMap<PaLinkDoc, PaConnectionDataPoc>()
                .ForMember(d => d.InnerId, opt => opt.MapFrom((src, dest) => src.InnerId2))
                .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocType))
                .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
                .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocDt))
                .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
                .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(d => d.AcKeyView, opt => opt.MapFrom(s => s.AcKeyView))
                .ForMember(d => d.AcLnkKey, opt => opt.MapFrom(s => s.AcLnkKey))
                .ForMember(d => d.AcLnkKeyView, opt => opt.MapFrom(s => s.AcLnkKeyView))
                .ForMember(d => d.AmountDoc, opt => opt.MapFrom(s => s.AmountDoc))
                .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.Ackey))
                .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AckeyView))
                .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.Aclnkkey))
                .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.AclnkkeyView))
                .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.Acvalue));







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



        }
    }
}

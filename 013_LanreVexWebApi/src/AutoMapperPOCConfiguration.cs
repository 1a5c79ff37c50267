using AutoMapper;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Models.PrivateContexts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Contracts.v2.Tax;

namespace LanreVex.WebApi
{
  /// <summary>
  /// AutoMapper profile holding every entity-to-DTO map for received bills. The constructor only
  /// registers maps. Any destination member not configured explicitly is matched by name, and
  /// unmatched ones stay at their default unless configuration validation is run.
  /// </summary>
  public partial class AutoMapperPOCConfiguration : Profile
  {
    public AutoMapperPOCConfiguration()
    {
        Maps2(); Maps4(); Maps5(); Maps6(); Maps7();


      // Value carries the raw type code, FormattedValue its display form, and Label the name.
      this.CreateMap<VPaSetDocType, ValueLabelDto<string>>()
            .ForMember(m => m.Value, opt => opt.MapFrom(m => m.DocType))
            .ForMember(m => m.FormattedValue, opt => opt.MapFrom(m => m.ViewValue))
            .ForMember(m => m.Label, opt => opt.MapFrom(m => m.Name));


      // VAT is derived, not read: with a positive sum S = Base + Price + TaxDeduction it is (1 -
      // Price / S) * 100, otherwise Vatbrate, or 0 when that is null. For example, Base 100, Price
      // 80 and TaxDeduction 20 give S = 200 and VAT = (1 - 80 / 200) * 100 = 60. The S > 0 guard
      // keeps a zero or negative sum away from the division, so empty or credit-like totals fall
      // back to the stored rate. Members of ReceivedBillDto not listed here are filled by
      // AutoMapper's same-name convention.
      this.CreateMap<THeMove, ReceivedBillDto>()
            .ForMember(m => m.AcKey, opt => opt.MapFrom(m => m.Qx))
            .ForMember(m => m.AcKeyDisplay, opt => opt.MapFrom(m => m.Acronym))
            .ForMember(m => m.DocType, opt => opt.MapFrom(m => m.Doc1Set))
            .ForMember(m => m.Supplier, opt => opt.MapFrom(m => new ReceivedBillSupplierDto
            {
              Id = m.SubjAcKey,
              Display = m.SubjName1,
              Tel = m.SubjVipTel,
              Address = m.SubjVipAddress,
              UIC = m.SubjTaxNum,
              VATnumber = m.SubjVatid
            }))
            .ForMember(m => m.Status, opt => opt.MapFrom(m => m.Status))
            .ForMember(m => m.TakeoverDate, opt => opt.MapFrom(m => m.DocPrepDate))
            .ForMember(m => m.Received, opt => opt.MapFrom(m => m.DateCreate))
            .ForMember(m => m.DateVAT, opt => opt.MapFrom(m => m.DateVat))
            .ForMember(m => m.DateDueDays, opt => opt.MapFrom(m => m.DateDueDifDay))
            .ForMember(m => m.DateDue, opt => opt.MapFrom(m => m.DateDue))
            .ForMember(m => m.RefCode, opt => opt.MapFrom(m => m.NoDocFlag))
            .ForMember(m => m.RefNumber, opt => opt.MapFrom(m => m.Lm11))
            .ForMember(m => m.Currency, opt => opt.MapFrom(m => m.CurrencyCode))
            .ForMember(m => m.FxRate, opt => opt.MapFrom(m => m.FxRate))
            .ForMember(m => m.ReceivingWarehouse, opt => opt.MapFrom(m => new ReceivedBillWarehouseDto
            {
              Id = m.SetAkVq,
              Name = m.SetAkVqName
            }))
            .ForMember(m => m.DepartmentId, opt => opt.MapFrom(m => m.SetObjmVw))
            .ForMember(m => m.Driver, opt => opt.MapFrom(m => new ReceivedBillDriverDto
            {
              DriverId = m.AcKeyDrvId,
              Name = m.AcKeyDrvName,
              Address = m.AcKeyDrvAddress,
              PostalCode = m.AcKeyDrvPsc,
              TaxNumber = m.AcKeyDrvEuid
            }))
            .ForMember(m => m.Delivery, opt => opt.MapFrom(m => new ReceivedBillDeliveryDto
            {
              Address = m.SubjVipAddress,
              City = "",
              Display = m.SetSubjVwName,
              Id = m.SetSubjVw,
              Note = "",
              PostalCode = m.SubjVipPsc
            }))
            .ForMember(m => m.BillNumber, opt => opt.MapFrom(m => m.SectionNumber))
            .ForMember(m => m.BillIssuedDate, opt => opt.MapFrom(m => m.PrintDate))
            .ForMember(m => m.OrderForm, opt => opt.MapFrom(m => new ReceivedBillOrderFormDto
            {
              Number = m.RuleNumber,
              Date = m.Doc3Date
            }))
            .ForMember(m => m.Purchase, opt => opt.MapFrom(m => m.Doc3Text))
            .ForMember(m => m.ClerkId, opt => opt.MapFrom(m => m.SetDevelopmentRef))
            .ForMember(m => m.Referent, opt => opt.MapFrom(m => m.SetDeliveryRef))
            .ForMember(m => m.Statement, opt => opt.MapFrom(m => m.Rozpocet))
            .ForMember(m => m.PaymentMethod, opt => opt.MapFrom(m => new ReceivedBillPaymentMethodDto
            {
              Code = m.SetPayMet,
              Name = m.SetPayMetName
            }))
            .ForMember(m => m.VAT, opt => opt.MapFrom(m => (m.Base + m.Price + m.TaxDeduction > 0 ? (1 - (m.Price / (m.Base + m.Price + m.TaxDeduction))) * 100 : (m.Vatbrate ?? 0))))
            .ForMember(v => v.PriceWithVAT, opt => opt.MapFrom(m => m.PriceWithVat))
            .ForMember(v => v.CurrencyValue, opt => opt.MapFrom(m => m.CurrValue))
            .ForMember(v => v.Price, opt => opt.MapFrom(m => m.Price))
            .ForMember(v => v.Note, opt => opt.MapFrom(m => m.Note))
          .ForMember(d => d.Year, opt => opt.MapFrom((src, dest) => DateTime.Parse(src.InDate.ToString()).Year))
          .ForMember(dest => dest.Number, opt => opt.MapFrom((src, dest) => StringHelper.RecalculateDocCode(src.Code, PaDateFormatConfig.Date)))
          .ForMember(dest => dest.Date, opt => opt.MapFrom((src, dest) => src.InDate ?? src.PosDt))
          .ForMember(dest => dest.DeliveryDate, opt => opt.MapFrom((src, dest) => src.PosDt))
          .ForMember(dest => dest.ArrivalDate, opt => opt.MapFrom((src, dest) => src.InDt))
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
          .ForMember(dest => dest.CostDriver, opt => opt.MapFrom((src, dest) => src.SenderSubLocation))
          .ForMember(s => s.ReceivedAndRealized, opt => opt.MapFrom(x => x.AdDateRec))
          .ForMember(s => s.ProviderName, opt => opt.MapFrom(x => x.AnSupplyerNavigation != null ? x.AnSupplyerNavigation.AcName : string.Empty))
          .ForMember(s => s.ProviderINN, opt => opt.MapFrom(x => x.AnSupplyerNavigation != null ? x.AnSupplyerNavigation.AcINN : string.Empty))
          .ForMember(s => s.WarehouseDto, opt => opt.MapFrom(x => x.AcReceiverNavigation != null ?
                    new ReceivedBillWarehouseDto
                    {
                        
                        WarehouseId = x.AcReceiver,

                        WarehouseName = string.IsNullOrEmpty(x.AcReceiverNavigation.AcName2) ? string.Empty : x.AcReceiverNavigation.AcName2.Trim(),
                    } :
                    new ReceivedBillWarehouseDto()))
          .ForMember(s => s.DriverDto, opt => opt.MapFrom(x => x.AcPrsn3Navigation))
          .ForMember(s => s.OrderFormDto, opt => opt.MapFrom(x => new ReceivedBillOrderFormDto { OrderFormId = x.AcDoc2, OrderFormDate = x.AdDateDoc2 }))
          .ForMember(s => s.DeliveryDto, opt => opt.MapFrom(x => new ReceivedBillDeliveryDto { DeliveryType = x.AcDelivery, DeliveryPlace = x.AcParityPost}))
          .ForMember(s => s.ShipperId, opt => opt.MapFrom(x => x.AcDoc1))
          .ForMember(s => s.ShipperDate, opt => opt.MapFrom(x => x.AdDateDoc1))
          .ForMember(s => s.PaymentMethodDto, opt => opt.MapFrom(x => x.AcPayMethodNavigation != null ?
                    new ReceivedBillPaymentMethodDto
                    {
                        PaymentMethodId = x.AcPayMethod,
                        Name = x.AcPayMethodNavigation.AcName,
                    }
                     :
                    new ReceivedBillPaymentMethodDto()))
          .ForMember(s => s.WayOfSaleId, opt => opt.MapFrom(x => x.AcWayOfSale))
          .ForMember(s => s.SummaWithNds, opt => opt.MapFrom(s => s.AnForPay))
          .ForMember(s => s.Summa, opt => opt.MapFrom(s => s.AnCurrValue))
          .ForMember(s => s.NdsSumma, opt => opt.MapFrom(s => s.AnVat))
          .ForMember(s => s.Value, opt => opt.MapFrom(s => s.AnValue))
          .ForMember(s => s.Comment, opt => opt.MapFrom(s => s.AcNote))
          .ForMember(s => s.ClerkEdo, opt => opt.MapFrom(x => x.AcStatement))
          .ForMember(s => s.AnUserInsName, opt => opt.MapFrom(x => x.AnUserInsNavigation != null ? x.AnUserInsNavigation.AcWorker : string.Empty))
          .ReverseMap();



      // One document-type row feeds three destinations: value/label pairs, the full received-bill
      // document-type settings and the document-system type. Renaming a view column affects all
      // three maps.
      this.CreateMap<VPaSetDocType, ReceivedBillDocType>()
          .ForMember(m => m.Id, opt => opt.MapFrom(m => m.DocType))
          .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name))
          .ForMember(m => m.DocTypeView, opt => opt.MapFrom(m => m.ViewValue))
          .ForMember(m => m.Receiver, opt => opt.MapFrom(m => m.Receiver))
          .ForMember(m => m.PayMethod, opt => opt.MapFrom(m => m.PayMethod))
          .ForMember(m => m.Doc1, opt => opt.MapFrom(m => m.Doc1))
          .ForMember(m => m.Doc2, opt => opt.MapFrom(m => m.Doc2))
          .ForMember(v => v.Doc1Name, opt => opt.MapFrom(m => m.Doc1Name))
          .ForMember(v => v.Doc2Name, opt => opt.MapFrom(m => m.Doc2Name))
          .ForMember(v => v.ThirdPersonName, opt => opt.MapFrom(m => m.ThirdPersonName))
          .ForMember(v => v.IssuerName, opt => opt.MapFrom(m => m.IssuerName))
          .ForMember(m => m.Department, opt => opt.MapFrom(m => m.SetObjmView))
          .ForMember(m => m.ISObligDept, opt => opt.MapFrom(m => m.IsSetObjmView))
          .ForMember(m => m.IsInternal, opt => opt.MapFrom(m => m.IsInternal))
          .ForMember(m => m.IsObligCostDrv, opt => opt.MapFrom(m => m.IsSetCostDrv))
          .ForMember(m => m.AllowZeroTotal, opt => opt.MapFrom(m => m.AllowZeroTotal))
          .ForMember(m => m.CheckPositionPriceQty, opt => opt.MapFrom(m => m.IsItemsQuantityPriceView))
          .ForMember(m => m.DocTypeDms, opt => opt.MapFrom(m => m.DocTypeDms))
          .ForMember(m => m.Classification, opt => opt.MapFrom(m => m.Classification))
          .ForMember(m => m.CheckIdentDpl, opt => opt.MapFrom(m => m.IsIdentDpl))
          .ForMember(m => m.RoundT, opt => opt.MapFrom(m => m.Round_t))
          .ForMember(m => m.RoundValue, opt => opt.MapFrom(m => m.Round_value))
          .ForMember(m => m.RoundPrice, opt => opt.MapFrom(m => m.Round_price))
          .ForMember(m => m.RoundTfc, opt => opt.MapFrom(m => m.Round_tfc))
          .ForMember(m => m.RoundValueOc, opt => opt.MapFrom(m => m.Round_valueOc))
          .ForMember(m => m.Issuer, opt => opt.MapFrom(m => m.Issuer))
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
          .ForMember(dest => dest.IsExport108V, opt => opt.MapFrom((src, dest) => src.WfIsExpManCl == 1))
          .ForMember(s => s.Label, opt => opt.MapFrom(s => s.AcDocType))
          .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.AcDocTypeView))
          .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
          .ForMember(dest => dest.AcReceiver, opt => opt.MapFrom(s => s.AcReceiver))
          .ForMember(dest => dest.AcPayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
          .ForMember(dest => dest.AcLinkDocType1, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcLinkDocName1) ? string.Empty : s.AcLinkDocName1))
          .ForMember(dest => dest.AcLinkDocType2, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcLinkDocName2) ? string.Empty : s.AcLinkDocName2))
          .ForMember(dest => dest.AcLinkDocName1, opt => opt.MapFrom(s => s.AcLinkDocName1))
          .ForMember(dest => dest.AcLinkDocName2, opt => opt.MapFrom(s => s.AcLinkDocName2))
          .ForMember(dest => dest.AcName3, opt => opt.MapFrom(s => s.AcName3))
          .ForMember(dest => dest.AcIssuerName, opt => opt.MapFrom(s => s.AcIssuerName))
          .ForMember(dest => dest.AcDept, opt => opt.MapFrom(s => s.AcDept))
          .ForMember(dest => dest.AcIsObligDept, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept)))
          .ForMember(dest => dest.IsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
          .ForMember(dest => dest.AcIsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv)))
          .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
          .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
          .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))

                // Доп округление.
          .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.AnClassificationId))
          .ForMember(dest => dest.AcChkIdentDpl, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl)))
          .ForMember(dest => dest.AnRoundT, opt => opt.MapFrom(s => s.AnRoundT))
          .ForMember(dest => dest.AnRoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
          .ForMember(dest => dest.AnRoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
          .ForMember(dest => dest.AnRoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
          .ForMember(dest => dest.AnRoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
          .ForMember(dest => dest.AcIssuer, opt => opt.MapFrom(s => s.AcIssuer))
          .ReverseMap();



      // Item lines map the tax code, not a rate. The rate comes from the THeSetTax to TaxBasicDto
      // map, keyed by the same code.
      this.CreateMap<MoveItemWithExcise, ReceivedBillIdentDto>()
          .ForMember(v => v.AnNo, opt => opt.MapFrom(m => m.AnNo))
          .ForMember(v => v.Qid, opt => opt.MapFrom(m => m.MoitQx))
          .ForMember(v => v.Ident, opt => opt.MapFrom(m => m.MoitIdent))
          .ForMember(v => v.Name, opt => opt.MapFrom(m => m.MoitName))
          .ForMember(v => v.Quantity, opt => opt.MapFrom(m => m.Qty))
          .ForMember(v => v.MeasurementUnit, opt => opt.MapFrom(m => m.UnitAbbr))
          .ForMember(v => v.Price, opt => opt.MapFrom(m => m.Price))
          .ForMember(v => v.Rebate, opt => opt.MapFrom(m => m.Rebate))
          .ForMember(v => v.VATCode, opt => opt.MapFrom(m => m.VatCode))
          .ForMember(v => v.PriceForValue, opt => opt.MapFrom(m => m.PriceW))
          .ForMember(v => v.BasisForTax, opt => opt.MapFrom(m => m.Base))
          .ForMember(v => v.TaxPrice, opt => opt.MapFrom(m => m.Tax))
          .ForMember(v => v.TotalPrice, opt => opt.MapFrom(m => m.PriceWithVat))
          .ForMember(v => v.CostDrv, opt => opt.MapFrom(m => m.CostDrvId))
          .ForMember(v => v.Department, opt => opt.MapFrom(m => m.DepartmentId))
          .ForMember(v => v.SerialNo, opt => opt.MapFrom(m => m.MoitSerno))
          .ForMember(v => v.Note, opt => opt.MapFrom(m => m.Note))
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
          .ForMember(dest => dest.SerialNumber, opt => opt.MapFrom((src, dest) => src.SerialNumber))
          .ForMember(dest => dest.AnQid, opt => opt.MapFrom(s => s.AnQid))
          .ForMember(dest => dest.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
          .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
          .ForMember(dest => dest.AnQty, opt => opt.MapFrom(s => s.AnQty))
          .ForMember(dest => dest.AcUm, opt => opt.MapFrom(s => s.AcUm))
          .ForMember(dest => dest.AnPrice, opt => opt.MapFrom(s => s.AnPrice))
          .ForMember(dest => dest.AnRebate1, opt => opt.MapFrom(s => s.AnRebate1))
          .ForMember(dest => dest.AcVatcode, opt => opt.MapFrom(s => s.AcVatcode))
          .ForMember(dest => dest.AnStockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
          .ForMember(dest => dest.AnPvocvatbase, opt => opt.MapFrom(s => s.AnPvocvatbase))
          .ForMember(dest => dest.AnPvocincVat, opt => opt.MapFrom(s => s.AnPvocincVat))
          .ForMember(dest => dest.AnPvvatbase, opt => opt.MapFrom(s => s.AnPvvatbase))
          .ForMember(d => d.AcCostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
          .ForMember(d => d.AcDept, opt => opt.MapFrom(s => s.AcDept))
          .ForMember(d => d.AcSerialNo, opt => opt.MapFrom(s => s.TheSetItemNavigationAcSerialNo))
          .ForMember(d=>d.AcNote, opt => opt.MapFrom(s=> s.AcNote));











      this.CreateMap<VHeViewDocMove, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKeyValue))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.ViewAcKeyValue))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKeyValue))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.ViewAclnkKeyValue))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValueValue))
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument))
          .ForMember(d => d.DocumentTypeName, opt => opt.MapFrom((src, dest) => src.DocTypeName))
          .ForMember(d => d.DocumentNumber, opt => opt.MapFrom((src, dest) => src.DocCode))
          .ForMember(d => d.DocumentDate, opt => opt.MapFrom((src, dest) => src.DocCustDt))
          .ForMember(d => d.DocumentTypeCode, opt => opt.MapFrom((src, dest) => src.DocTypeCode))
          .ForMember(d => d.DocumentTypeWfDocName, opt => opt.MapFrom((src, dest) => src.InstRef))
          .ForMember(d => d.MinDateDocVer, opt => opt.MapFrom((src, dest) => src.DocMinDate))
          .ForMember(d => d.AcKey, opt => opt.MapFrom(s => s.AcKey))
          .ForMember(d => d.AcKeyView, opt => opt.MapFrom(s => s.AcKeyView))
          .ForMember(d => d.AcWhereKey, opt => opt.MapFrom(s => s.AcWhereKey))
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









    }


  }
}

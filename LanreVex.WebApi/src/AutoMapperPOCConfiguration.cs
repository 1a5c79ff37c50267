/*
 * Registers AutoMapper type maps between the domain's data models and the API's contract DTOs, all
 * inside one Profile constructor, so they are collected when the profile is added to a mapper
 * configuration. Five partial hooks run first. Inline maps then cover document-type lookups,
 * received-bill headers, bill line items and linked-document connections. Most members are copied
 * straight from one source property. The rest are computed in MapFrom lambdas that trim text, turn
 * a null navigation into an empty nested DTO, or pass flag fields through shared helpers. The
 * bill-header and document-type maps also declare reverse maps, while the line-item and connection
 * maps run one way only.
 */
using AutoMapper;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Contracts.v2.Tax;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi
{
  public partial class AutoMapperPOCConfiguration : Profile
  {
    /// <summary>
    /// These are void partial methods, so the constructor can call them whether or not another part
    /// of this partial class gives them a body. A call to a partial method with no body is removed
    /// at compile time.
    /// </summary>
    partial void MapReceivedBillListsAndLookups(); partial void MapActs(); partial void MapDocumentTypesAndClerks(); partial void MapLookupsAndLinkedDocuments(); partial void MapConnectionsAndPaymentMethods();
    /// <summary>
    /// Every map is declared while the constructor runs. AutoMapper reads them from the profile
    /// when it builds its configuration, so nothing here maps data by itself.
    /// </summary>
    public AutoMapperPOCConfiguration()
    {
      // The hooks run before any of the inline maps below.
      MapReceivedBillListsAndLookups(); MapActs(); MapDocumentTypesAndClerks(); MapLookupsAndLinkedDocuments(); MapConnectionsAndPaymentMethods();

      // The Value, FormattedValue and Label members come from MemberMaps.Instance options instead
      // of name matching. The received-bill map that follows uses the same options for most of its
      // header fields. In that map, a null AcReceiverNavigation or AcPayMethodNavigation yields a
      // new empty warehouse or payment-method DTO rather than null. A null or empty AcName2 gives
      // an empty warehouse name, and otherwise the name is trimmed, so "  Main  " becomes "Main".
      // AnUserInsName falls back to an empty string when AnUserInsNavigation is null. Clerk is
      // ignored, so only ClerkId carries the clerk, from AnClerk.
      this.CreateMap<VPaSetDocType, ValueLabelDto<string>>()
            .ForMember(m => m.Value, MemberMaps.Instance.MapDocTypeValue)
            .ForMember(m => m.FormattedValue, MemberMaps.Instance.MapDocTypeView)
            .ForMember(m => m.Label, MemberMaps.Instance.MapDocTypeLabel);


      // Members of ReceivedBillDto not listed here are filled by AutoMapper's same-name convention.
      this.CreateMap<THeMove, ReceivedBillDto>()
            .ForMember(m => m.AcKey, MemberMaps.Instance.MapBillKey)
            .ForMember(m => m.AcKeyDisplay, MemberMaps.Instance.MapBillKeyView)
            .ForMember(m => m.DocType, MemberMaps.Instance.MapBillDocType)
            .ForMember(m => m.Supplier, MemberMaps.Instance.MapBillSupplier)
            .ForMember(m => m.Status, MemberMaps.Instance.MapBillVerifyStatus)
            .ForMember(m => m.TakeoverDate, MemberMaps.Instance.MapBillDate)
            .ForMember(m => m.Received, MemberMaps.Instance.MapBillDateInv)
            .ForMember(m => m.DateVAT, MemberMaps.Instance.MapBillDateVat)
            .ForMember(m => m.DateDueDays, MemberMaps.Instance.MapBillDaysForPayment)
            .ForMember(m => m.DateDue, MemberMaps.Instance.MapBillDateDue)
            .ForMember(m => m.RefCode, MemberMaps.Instance.MapBillRefNo1)
            .ForMember(m => m.RefNumber, MemberMaps.Instance.MapBillRefNo2)
            .ForMember(m => m.Currency, MemberMaps.Instance.MapBillCurrency)
            .ForMember(m => m.FxRate, MemberMaps.Instance.MapBillFxRate)
            .ForMember(m => m.ClerkId, opt => opt.MapFrom(m => m.AnClerk))
            .ForMember(m => m.Clerk, opt => opt.Ignore())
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

      // Doc1 and Doc2 differ from Doc1Name and Doc2Name only when a name is missing. With
      // AcLinkDocName1 null, Doc1 becomes an empty string while Doc1Name stays null. Flag fields
      // go through BooleanHelper.FlagToBoolean, and DisplayProtocol is ignored, so this map leaves
      // it untouched. ReverseMap adds the DTO-to-model direction, but AutoMapper reverses only
      // MapFrom lambdas that are plain member paths. The conditional and helper-based members
      // therefore get no reverse mapping.
      this.CreateMap<VPaSetDocType, ReceivedBillDocType>()
          .ForMember(m => m.Id, opt => opt.MapFrom(m => m.AcDocType))
          .ForMember(m => m.Name, opt => opt.MapFrom(m => m.AcName))
          .ForMember(m => m.DocTypeView, opt => opt.MapFrom(m => m.AcDocTypeView))
          .ForMember(m => m.Receiver, opt => opt.MapFrom(m => m.AcReceiver))
          .ForMember(m => m.PayMethod, opt => opt.MapFrom(m => m.AcPayMethod))
          .ForMember(m => m.Doc1, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcLinkDocName1) ? string.Empty : s.AcLinkDocName1))
          .ForMember(m => m.Doc2, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcLinkDocName2) ? string.Empty : s.AcLinkDocName2))
          .ForMember(v => v.Doc1Name, opt => opt.MapFrom(m => m.AcLinkDocName1))
          .ForMember(v => v.Doc2Name, opt => opt.MapFrom(m => m.AcLinkDocName2))
          .ForMember(v => v.ThirdPersonName, opt => opt.MapFrom(m => m.AcName3))
          .ForMember(v => v.IssuerName, opt => opt.MapFrom(m => m.AcIssuerName))
          .ForMember(m => m.Department, opt => opt.MapFrom(m => m.AcDept))
          .ForMember(m => m.ISObligDept, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept)))
          .ForMember(m => m.IsInternal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
          .ForMember(m => m.IsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv)))
          .ForMember(m => m.AllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
          .ForMember(m => m.CheckPositionPriceQty, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
          .ForMember(m => m.DocTypeDms, opt => opt.MapFrom(m => m.AcDocTypeDms))

                // Доп округление.
          .ForMember(m => m.Classification, opt => opt.MapFrom(m => m.AnClassificationId))
          .ForMember(m => m.CheckIdentDpl, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl)))
          .ForMember(m => m.RoundT, opt => opt.MapFrom(m => m.AnRoundT))
          .ForMember(m => m.RoundValue, opt => opt.MapFrom(m => m.AnRoundValue))
          .ForMember(m => m.RoundPrice, opt => opt.MapFrom(m => m.AnRoundPrice))
          .ForMember(m => m.RoundTfc, opt => opt.MapFrom(m => m.AnRoundTfc))
          .ForMember(m => m.RoundValueOc, opt => opt.MapFrom(m => m.AnRoundValueOc))
          .ForMember(m => m.Issuer, opt => opt.MapFrom(m => m.AcIssuer))
          .ForMember(m => m.DisplayProtocol, opt => opt.Ignore())
          .ReverseMap();

      // Copies a bill line item into its DTO one member at a time, under matching names.
      // AcSerialNo is the one member sourced from a differently named property,
      // TheSetItemNavigationAcSerialNo. No ReverseMap is declared, so this map works only from
      // line item to DTO.
      this.CreateMap<MoveItemWithExcise, ReceivedBillIdentDto>()
          .ForMember(v => v.AnNo, opt => opt.MapFrom(m => m.AnNo))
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

      // Maps a document view row to the connection DTO. When AcKeyNavigation is null,
      // TypeOfDocument stays null; when it is set, AcDocTypeNavigation and all five type
      // fields must be non-null, or the Trim calls throw.
      this.CreateMap<VHeViewDocMove, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKeyValue))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AcWhereKey))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcWhereKey)))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.AdDate))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValueValue))
          .ForMember(v => v.AnQid, opt => opt.Ignore())
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(s =>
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

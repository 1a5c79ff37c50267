using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApi.Helpers;
using System;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile {
        /// <summary>
        /// Builds the AutoMapper profile that turns a stored TPaSetDocType row into the
        /// DocumentType contract returned to clients. Every destination member is mapped
        /// explicitly, so a renamed source property shows up here rather than being matched by
        /// name.
        /// </summary>
        partial void MapDocumentTypesAndDuties() {
            // Договор - Условия исполнения договора
             CreateMap<TPaSetDocType, DocumentType>()
                .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(dest => dest.ReceiverWayOfSale, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcWayOfSale))
                .ForMember(dest => dest.ReceiverSuppSaleMet, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcSuppSaleMet))
                .ForMember(dest => dest.ReceiverPayMethod, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcPayMethod))
                .ForMember(dest => dest.ReceiverDelivery, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcDelivery))
                .ForMember(dest => dest.ReceiverSuppDelivery, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcSuppDelivery))
                .ForMember(dest => dest.ReceiverSuppParityPost, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcSuppParityPost))
                .ForMember(dest => dest.ReceiverParityPost, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? string.Empty : s.AcReceiverNavigation.AcParityPost))
                .ForMember(dest => dest.ReceiverDaysForPayment, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? 0 : s.AcReceiverNavigation.AnDaysForPayment))
                .ForMember(dest => dest.ReceiverDaysForPaymentSupplier, opt => opt.MapFrom(s => (s.AcReceiverNavigation == null) ? 0 : s.AcReceiverNavigation.AnSuppPayDays))
                .ForMember(dest => dest.IssuerWayOfSale, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppSaleMet))
                .ForMember(dest => dest.IssuerPayMethod, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppPayMet))
                .ForMember(dest => dest.IssuerDelivery, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppDelivery))
                .ForMember(dest => dest.IssuerParityPost, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? string.Empty : s.AcIssuerNavigation.AcSuppParityPost))
                .ForMember(dest => dest.IssuerDaysForPayment, opt => opt.MapFrom(s => (s.AcIssuerNavigation == null) ? 0 : s.AcIssuerNavigation.AnDaysForPayment))
                .ForMember(dest => dest.FiscalWorkplaceId, opt => opt.MapFrom(s => s.AcWorkPlace))
                .ForMember(dest => dest.FiscalWorkplace, opt => opt.MapFrom(s => s.AcWorkPlaceNavigation))
                .ForMember(dest => dest.FiscalWorkplaceCloseDate, opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation == null) ? null : s.AcWorkPlaceNavigation.AdCloseDate))
                .ForMember(dest => dest.FiscalWorkplaceCloseType, opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation == null) ? null : s.AcWorkPlaceNavigation.AcCloseType))

                .ForMember(dest => dest.FiscalDevice, opt => opt.MapFrom(s => s.AcFiscalDevice))

                // Договор - Примечания по документам
                .ForMember(dest => dest.DefaultNote, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcDefNote)))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.SetOf, opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(dest => dest.TypeOfDoc, opt => opt.MapFrom(s => s.AcTypeOfDoc))

                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(dest => dest.DocTypeRef, opt => opt.MapFrom(s => s.AcDocTypeRef))
                .ForMember(dest => dest.DocTypeWaste, opt => opt.MapFrom(s => s.AcDocTypeWaste))

                .ForMember(dest => dest.CanFiscalize, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalDocs)))
                .ForMember(dest => dest.FiscAll, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalAll)))
                .ForMember(dest => dest.AutoInvoSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAutoInvoSerialNo)))

                .ForMember(dest => dest.PayOrdPurpose2, opt => opt.MapFrom(s => s.AcPayOrdPurpose2))
                .ForMember(dest => dest.PayOrdPurpose2Ref, opt => opt.MapFrom(s => s.AcPayOrdPurpose2Ref))
                .ForMember(dest => dest.PayOrdBankAcctDebitor3Ref, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor3Ref))
                .ForMember(dest => dest.PayOrdBankAcctDebitor2, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor2))
                .ForMember(dest => dest.Reference, opt => opt.MapFrom(s => s.AcReference))
                .ForMember(dest => dest.UpnRfcode, opt => opt.MapFrom(s => s.AcUpnRfcode))
                .ForMember(dest => dest.PayOrdPlaceDate, opt => opt.MapFrom(s => s.AcPayOrdPlaceDate))

                // Договор - Способы оплаты
                .ForMember(dest => dest.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(dest => dest.PayMethodRefund, opt => opt.MapFrom(s => (s.AcPayMethodRefund == null) ? string.Empty : s.AcPayMethodRefund.Trim()))
                .ForMember(dest => dest.FiscalNote1, opt => opt.MapFrom(s => s.AcFiscalNote1))
                .ForMember(dest => dest.FiscalNote2, opt => opt.MapFrom(s => s.AcFiscalNote2))
                .ForMember(dest => dest.Doc1Name, opt => opt.MapFrom(s => s.AcLinkDocName1))
                .ForMember(dest => dest.Doc2Name, opt => opt.MapFrom(s => s.AcLinkDocName2))
                .ForMember(dest => dest.IsObligDoc1, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDoc1)))
                .ForMember(dest => dest.IsObligDoc2, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDoc2)))
                .ForMember(dest => dest.CheckLinkDoc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCheckLinkDoc)))

                // Договор - Инструкция по заполнению
                .ForMember(dest => dest.FillPrice, opt => opt.MapFrom(s => s.AcFillPrice))
                .ForMember(dest => dest.FillPurPrice, opt => opt.MapFrom(s => s.AcFillPurPrice))
                .ForMember(dest => dest.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName))
                .ForMember(dest => dest.IssuerName, opt => opt.MapFrom(s => s.AcIssuerName))
                 .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
                 .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                 .ForMember(dest => dest.ShortName, opt => opt.MapFrom(s => s.AcShortDocName))
                 .ForMember(dest => dest.Evidence, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcEvidence)))
                 .ForMember(dest => dest.IsDoc, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcIsDoc)))
                 .ForMember(dest => dest.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.DocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
                .ForMember(dest => dest.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorkerTrvl))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.ISObligDept, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept)))
                .ForMember(dest => dest.IsObligReceiver, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligReceiver3)))
                .ForMember(dest => dest.IsObligIssuer, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligIssuer3)))
                .ForMember(dest => dest.ThirdPerson, opt => opt.MapFrom(s => s.AcPrsn3))
                .ForMember(dest => dest.RoundT, opt => opt.MapFrom(s => s.AnRoundT))
                .ForMember(dest => dest.RoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
                .ForMember(dest => dest.RoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
                .ForMember(dest => dest.RoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
                .ForMember(dest => dest.RoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
                .IgnoreAllNonExisting()
                .ForMember(dest => dest.AllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
                .ForMember(dest => dest.IsInternal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
                .ForMember(dest => dest.IsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv)))
                .ForMember(dest => dest.CheckPositionPriceQty, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
                .ForMember(dest => dest.DefaultReport, opt => opt.MapFrom(s => s.AcDefaultReport))
                .ForMember(dest => dest.DocTypeAssmbly, opt => opt.MapFrom(s => s.AcDocTypeAssmbly))
                .ForMember(dest => dest.DocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
                .ForMember(dest => dest.Name2, opt => opt.MapFrom(s => s.AcName2))
                .ForMember(dest => dest.PrintOpt, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrintOpt)))
                .ForMember(dest => dest.Classification, opt => opt.MapFrom(s => s.AnClassificationId))
                .ForMember(dest => dest.DocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
                .ForMember(dest => dest.DocTypeCancel, opt => opt.MapFrom(s => s.AcDocTypeStorno))
                .ForMember(dest => dest.FiscTraining, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscTraining)))
                .ForMember(dest => dest.ProdWOType, opt => opt.MapFrom(s => s.AcProdWotype))
                .ForMember(dest => dest.WOType, opt => opt.MapFrom(s => s.AcWotype))
                .ForMember(dest => dest.DocTypeESLOG, opt => opt.MapFrom(s => s.AcDocTypeEslog))
                .ForMember(dest => dest.CheckIdentDpl, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl)))
                .ForMember(dest => dest.DocTypeCompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
                .ForMember(dest => dest.IsBuyerRMA, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsBuyerRma)))
                .ForMember(dest => dest.IsSupplRMA, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSupplRma)))
                ;

            #region Excises, customs tariffs, duties, price-change items, travel orders, inventory items and links

            // The excise bases of the procedure row go to the contract's members of the same meaning.
            CreateMap<Excise, ItemExcises>()
              .ForMember(s => s.IncBase, opt => opt.MapFrom(s => s.AnIncBase))
              .ForMember(s => s.NotIncBase, opt => opt.MapFrom(s => s.AnNotIncBase))
              .ForMember(s => s.IncBaseP, opt => opt.MapFrom(s => s.AnIncBaseP))
              .ForMember(s => s.NotIncBaseP, opt => opt.MapFrom(s => s.AnNotIncBaseP))
              .ReverseMap();

            // Duty is filled from the AcSetOfTaxNavigation navigation, which must be loaded in the
            // query for Duty to carry data. The nested value is mapped through the THeSetDuty to
            // PaDuty map below.
            CreateMap<THeSetCustTariffSaleEx, PaCustTariffSaleEx>()
                .ForMember(d => d.Duty, opt => opt.MapFrom(s => s.AcSetOfTaxNavigation))
                .ReverseMap();
            // The duty flags are stored as flag values on the entity and exposed as booleans on
            // the contract, so each direction needs its own explicit conversion. The reverse block
            // must list every flag again with BooleanToFlag, and it also names the plain members
            // explicitly.
            CreateMap<THeSetDuty, PaDuty>()
              .ForMember(d => d.AcIncBase, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIncBase))))
              .ForMember(d => d.AcIncStockValue, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIncStockValue))))
              .ForMember(d => d.AcInCalcRvc, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcInCalcRvc))))
              .ForMember(d => d.AcHrspendTax, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcHrspendTax))))
              .ForMember(d => d.AcIncSuppForPay, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIncSuppForPay))))
              .ForMember(d => d.AcHrdeposit, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcHrdeposit))))
              .ForMember(d => d.AdTimeIns, opt => opt.Ignore())
              .ForMember(d => d.AnUserIns, opt => opt.Ignore())
              .ReverseMap()
              .ForMember(d => d.AcIncBase, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIncBase))))
              .ForMember(d => d.AcIncStockValue, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIncStockValue))))
              .ForMember(d => d.AcInCalcRvc, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcInCalcRvc))))
              .ForMember(d => d.AcHrspendTax, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcHrspendTax))))
              .ForMember(d => d.AcIncSuppForPay, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIncSuppForPay))))
              .ForMember(d => d.AcHrdeposit, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcHrdeposit))))
              .ForMember(d => d.AcDutyType, (opt => opt.MapFrom(s => s.AcDutyType)))
              .ForMember(d => d.AcHrsubType, (opt => opt.MapFrom(s => s.AcHrsubType)))
              .ForMember(d => d.AnQid, (opt => opt.MapFrom(s => s.AnQid)))
              .ForMember(d => d.AcName, (opt => opt.MapFrom(s => s.AcName)))
              .ForMember(d => d.AcSetOfTax, (opt => opt.MapFrom(s => s.AcSetOfTax)))
            ;

            // Only a forward map is declared (MoveItemController's price-change items). The
            // members read under the names PaMoveItem has; its other members go by name or are left unset.
            CreateMap<VHeMoveItemChgPrice, PaMoveItem>()
                .ForMember(s => s.WSPrice2P, opt => opt.MapFrom(s => s.AnWsprice2P))
                .ForMember(s => s.DiffPriceWS1, opt => opt.MapFrom(s => s.AnDiffPriceWs1))
                .ForMember(s => s.ProcDiffWS1, opt => opt.MapFrom(s => s.AnProcDiffWs1))
                .ForMember(s => s.MarginWS1, opt => opt.MapFrom(s => s.AnMarginWs1))
                .ForMember(s => s.IncTax, opt => opt.MapFrom(s => s.AnIncTax))
                .ForMember(s => s.Transport, opt => opt.MapFrom(s => s.AnTransport))
                .ForMember(s => s.DiffPriceWS2, opt => opt.MapFrom(s => s.AnDiffPriceWs2))
                .ForMember(s => s.ProcDiffWS2, opt => opt.MapFrom(s => s.AnProcDiffWs2))
                .ForMember(s => s.MarginWS2, opt => opt.MapFrom(s => s.AnMarginWs2))
                .ForMember(s => s.DiffPriceAss, opt => opt.MapFrom(s => s.AnDiffPriceAss))
                .ForMember(s => s.ProcDiffAss, opt => opt.MapFrom(s => s.AnProcDiffAss))
                .ForMember(s => s.MarginAss, opt => opt.MapFrom(s => s.AnMarginAss))
                .ForMember(s => s.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .IgnoreAllNonExisting()
            ;
            // The same for the v2 item row (PriceChangeV2Controller.AddNewIdent).
            CreateMap<VHeMoveItemChgPrice, Contracts.v2.MoveItem.InvoiceItemDto>()
                .ForMember(s => s.WSPrice2P, opt => opt.MapFrom(s => s.AnWsprice2P))
                .ForMember(s => s.DiffPriceWS1, opt => opt.MapFrom(s => s.AnDiffPriceWs1))
                .ForMember(s => s.ProcDiffWS1, opt => opt.MapFrom(s => s.AnProcDiffWs1))
                .ForMember(s => s.MarginWS1, opt => opt.MapFrom(s => s.AnMarginWs1))
                .ForMember(s => s.IncTax, opt => opt.MapFrom(s => s.AnIncTax))
                .ForMember(s => s.Transport, opt => opt.MapFrom(s => s.AnTransport))
                .ForMember(s => s.DiffPriceWS2, opt => opt.MapFrom(s => s.AnDiffPriceWs2))
                .ForMember(s => s.ProcDiffWS2, opt => opt.MapFrom(s => s.AnProcDiffWs2))
                .ForMember(s => s.MarginWS2, opt => opt.MapFrom(s => s.AnMarginWs2))
                .ForMember(s => s.DiffPriceAss, opt => opt.MapFrom(s => s.AnDiffPriceAss))
                .ForMember(s => s.ProcDiffAss, opt => opt.MapFrom(s => s.AnProcDiffAss))
                .ForMember(s => s.MarginAss, opt => opt.MapFrom(s => s.AnMarginAss))
                .ForMember(s => s.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .IgnoreAllNonExisting()
            ;

            // CashTransactionsController's linked travel orders: the members whose column the
            // view has, under the names PaMove has
            // (DocTypeIdent the document type, Value the Price the VHeMove map reads from AnValue);
            // the department as the VHeMove map reads it.
            CreateMap<VRwTrvl, PaMove>()
                .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnValue))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .IgnoreAllNonExisting();

            // MoveItemController's inventory items: the members under the names PaMoveItem has, as the
            // POS profile's THeMoveItem map reads the same
            // columns (Rebate → Rabate, TaxValue → VAT, UnitMeasureMainIdent/Value →
            // MeasurementUnit/Unit, VatOut/InCode → VATCode/VATCodeTR, StockPrice → PriceForValue,
            // ActionsPrice → WSPrice, SuggestedRetailPrice(Tax) → RTPrice/RTPriceP, TradeRebate →
            // RabateRetail, CostDriverIdent → CostDrv, TurnoverQty → TurnoverQuantity,
            // IsActiveIdent → IsActive, IsUsesDueDate → DateDue, SerialNoOrBatch → SerialNo); its
            // ID (the stock row's AnID), which PaMoveItem lacks, dropped. The three item flags fall
            // back to false, false and an empty string when AcIdentNavigation is null.
            CreateMap<VHeMoveItemIsSerialNo, PaMoveItem>()
                .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rabate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.VAT, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.MeasurementUnit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.Unit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.PriceForValue, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VATCodeTR, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.WSPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.RTPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.RabateRetail, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.RTPriceP, opt => opt.MapFrom(s => s.AnRtpriceP))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQuantity, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))
                .ForMember(dest => dest.IsActive, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcActive) : false))
                .ForMember(dest => dest.DateDue, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcDateDue) : false))
                .ForMember(dest => dest.SerialNo, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? s.AcIdentNavigation.AcSerialNo : string.Empty))
                .IgnoreAllNonExisting();

            // The two formatted keys, and the other members read from the columns that carry
            // them.
            CreateMap<VRwInventoryLink, PaInventoryLink>()
                .ForMember(dest => dest.AcKeyDisplay, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKey)))
                .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.DocTypeName, opt => opt.MapFrom(s => s.AcDocTypeNavigation.AcName))
                .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.VerifyStatus, opt => opt.MapFrom(s => s.AcVerifyStatus))
                .ForMember(dest => dest.StatusDisplay, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation.AcName))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.AcKeyMDisplay, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKeyM)))
                .ForMember(dest => dest.AcKeyVDisplay, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKeyV)))
                .ForMember(dest => dest.TotalInventoryValue, opt => opt.MapFrom(s => s.AcKeyNavigation.AnTotalInventoryValue))
                .ReverseMap();

            #endregion
        }
    }
}

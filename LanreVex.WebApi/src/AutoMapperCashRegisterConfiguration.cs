/*
 * Registers AutoMapper maps between cash-register and invoice types. Read paths run from THeMove,
 * VPaSetDocType, THeSetDocText and VHeSetSubj rows to list items, invoice details, document-type
 * settings and value/label options. The write path runs from InvoiceUpdateDto into the update and
 * create data types. The invoice projection fills its InvoiceSum and PaymentMethods members
 * through the THeMove-to-InvoiceSumDto and THeMoveCash-to-InvoicePaymentMethodDto maps, so those
 * maps must stay registered alongside it. The comma-joined statement column is split into a list
 * on read and joined with commas again on write.
 */
using System;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.CashRegister;
using LanreVex.WebApi.Contracts.v2.Move;
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi
{
    /// <summary>
    /// An AutoMapper Profile: its maps take effect only once the profile is added to a mapper
    /// configuration, and every map it defines is declared in the constructor.
    /// </summary>
    public class AutoMapperCashRegisterConfiguration : Profile
    {
        /// <summary>
        /// Nested maps such as the one used for InvoiceSum are resolved when the configuration is
        /// built, not when CreateMap is called, so the order of registrations here does not matter.
        /// Destination members not named in a ForMember call fall back to AutoMapper's same-name
        /// matching.
        /// </summary>
        public AutoMapperCashRegisterConfiguration()
        {
            // Turns a cash-register bill list request into the general move list request. Other
            // members copy by matching name, but TypeOfDocument is set to CashRegisterRetailBill
            // whatever the caller sent, so the move list request built here always carries the
            // retail-bill document type.
            this.CreateMap<CashRegisterBillListRequest, TheMoveListRequest>()
                .ForMember(m => m.TypeOfDocument, opt => opt.MapFrom(x => DocTypeEnum.CashRegisterRetailBill));        


            // A projection is usable only through ProjectTo on a query, so these MapFrom
            // expressions are built into the query instead of run as delegates on loaded objects.
            // A missing status navigation gives a null StatusDisplay, while a missing receiver
            // gives an empty ReceiverDisplay, so callers see the two absences differently. The
            // following invoice projection also leaves members such as ClerkDisplay, Sale and
            // IsCanceled at their defaults.
            this.CreateProjection<THeMove, CashRegisterBillListItemDto>()
                .ForMember(m => m.AcKeyDisplay, opt => opt.MapFrom(x => x.AcKeyView))
                .ForMember(m => m.Status, opt => opt.MapFrom(x => x.AcVerifyStatus))
                .ForMember(v => v.StatusDisplay, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
                .ForMember(m => m.ReceiverId, opt => opt.MapFrom(x => x.AcReceiver))
                .ForMember(m => m.ReceiverDisplay, opt => opt.MapFrom(x => x.AcReceiverNavigation != null ? x.AcReceiverNavigation.AcName2 : string.Empty))
                .ForMember(m => m.Value, opt => opt.MapFrom(x => x.AnValue))
                .ForMember(m => m.ForPay, opt => opt.MapFrom(x => x.AnForPay))
                .ForMember(m => m.ServiceDate, opt => opt.MapFrom(x => x.AdDate))
                .ForMember(m => m.InvoiceDate, opt => opt.MapFrom(x => x.AdDateInv))
                .ForMember(m => m.DueDate, opt => opt.MapFrom(x => x.AdDateDue))
                .ForMember(m => m.Doc1, opt => opt.MapFrom(x => x.AcDoc1))
                .ForMember(m => m.Doc2, opt => opt.MapFrom(x => x.AcDoc2))
                .ForMember(m => m.WayOfSale, opt => opt.MapFrom(x => x.AcWayOfSale));


            //invoice      
            var invoice = this.CreateProjection<THeMove, InvoiceDto>()
                .ForMember(m => m.QId, opt => opt.MapFrom(x => x.AnQid))
                .ForMember(m => m.AcKeyDisplay, opt => opt.MapFrom(x => x.AcKeyView))
                .ForMember(m => m.ReceiverId, opt => opt.MapFrom(x => x.AcReceiver))
                .ForMember(m => m.ReceiverDisplay, opt => opt.MapFrom(x => x.AcReceiverNavigation != null ? x.AcReceiverNavigation.AcName2 : string.Empty))
                .ForMember(m => m.ReceiverDiscount, opt => opt.MapFrom(x => x.AcReceiverNavigation != null ? x.AcReceiverNavigation.AnRebate : 0))
                .ForMember(m => m.InvoiceDate, opt => opt.MapFrom(x => x.AdDateInv))
                .ForMember(m => m.Date, opt => opt.MapFrom(x => x.AdDate))
                .ForMember(m => m.DueDate, opt => opt.MapFrom(x => x.AdDateDue))
                .ForMember(m => m.DaysForPayment, opt => opt.MapFrom(x => x.AnDaysForPayment))
                .ForMember(m => m.DocType, opt => opt.MapFrom(x => x.AcDocType))
                .ForMember(v => v.DocTypeFiscalWorkPlace, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcWorkPlace : string.Empty))
                .ForMember(m => m.Status, opt => opt.MapFrom(x => x.AcVerifyStatus))
                .ForMember(m => m.DepartmentId, opt => opt.MapFrom(x => x.AcDept))
                .ForMember(m => m.ClerkId, opt => opt.MapFrom(x => x.AnClerk))
                .ForMember(m => m.ThirdPartyId, opt => opt.MapFrom(x => x.AcPrsn3))
                .ForMember(m => m.IssuerId, opt => opt.MapFrom(x => x.AcIssuer))
                .ForMember(m => m.IssuerDiscount, opt => opt.MapFrom(x => x.AcIssuerNavigation != null ? x.AcIssuerNavigation.AnSuppDiscount : 0))
                .ForMember(m => m.Doc1, opt => opt.MapFrom(x => x.AcDoc1))
                .ForMember(m => m.Doc1Date, opt => opt.MapFrom(x => x.AdDateDoc1))
                .ForMember(m => m.Doc2, opt => opt.MapFrom(x => x.AcDoc2))
                .ForMember(m => m.Doc2Date, opt => opt.MapFrom(x => x.AdDateDoc2))
                .ForMember(m => m.WayOfSale, opt => opt.MapFrom(x => x.AcWayOfSale))
                .ForMember(m => m.Note, opt => opt.MapFrom(x => x.AcNote))
                .ForMember(m => m.HeaderText, opt => opt.MapFrom(x => x.AcFieldSa))
                .ForMember(m => m.FiscSalesBookDocNo, opt => opt.MapFrom(x => x.AcFiscSalesBookDocNo))
                .ForMember(m => m.FiscSalesBookSerNo, opt => opt.MapFrom(x => x.AcFiscSalesBookSerNo))
                .ForMember(m => m.FiscSalesBookSetNo, opt => opt.MapFrom(x => x.AcFiscSalesBookSetNo))
                .ForMember(m => m.RefNo1, opt => opt.MapFrom(x => x.AcRefNo1))
                .ForMember(m => m.RefNo2, opt => opt.MapFrom(x => x.AcRefNo2))
                .ForMember(m => m.Statements, opt => opt.MapFrom(x => string.IsNullOrEmpty(x.AcStatement) ? null : x.AcStatement.Split(',', StringSplitOptions.None)))
                .ForMember(m => m.Delivery, opt => opt.MapFrom(x => x.AcDelivery))
                .ForMember(m => m.ParityPost, opt => opt.MapFrom(x => x.AcParityPost))
                .ForMember(m => m.FxRate, opt => opt.MapFrom(x => x.AnFxrate))
                .ForMember(m => m.CorrType, opt => opt.MapFrom(x => x.AcCorrType))
                .ForMember(m => m.BuyerCostCenterId, opt => opt.MapFrom(x => x.AcBuyerCostCenterId))
                .ForMember(m => m.BuyerCostCenterIdDef, opt => opt.MapFrom(x => x.AnBuyerCostCenterIdDef))
                .ForMember(m => m.BuyerId, opt => opt.MapFrom(x => x.AcBuyerID))
                .ForMember(m => m.BuyerIdDef, opt => opt.MapFrom(x => x.AnBuyerIdDef))
                .ForMember(m => m.AdvancePaymentDate, opt => opt.MapFrom(x => x.AdAdvancePayment))
                .ForMember(m => m.SpecPayment, opt => opt.MapFrom(x => x.AcSpecPayment))
                .ForMember(m => m.Protocol, opt => opt.MapFrom(x => x.AcProtocol))
                .ForMember(m => m.InvoiceSum, opt => opt.MapFrom(x => x))                
                .ForMember(m => m.Currency, opt => opt.MapFrom(x => x.AcCurrency))
                .ForMember(m => m.FiscStatus, opt => opt.MapFrom(x => x.AcFiscStatus))
                .ForMember(v => v.CanFiscalize, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
                .ForMember(v => v.IsObligCostDrv, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcIsObligCostDrv == "T" : false))
                .ForMember(m => m.VATDate, opt => opt.MapFrom(x => x.AdDateVat))
                .ForMember(m => m.PaymentMethodId, opt => opt.MapFrom(x => x.AcPayMethod))
                .ForMember(m => m.PaymentMethods, opt => opt.MapFrom(x => x.THeMoveCash))
                .ForMember(v => v.PaymentMethodFiscalGroupMn, opt => opt.MapFrom(s => s.AcPayMethodNavigation != null ? s.AcPayMethodNavigation.AcFiscalGroupMn : string.Empty))
                .ForMember(v => v.ReferentDisplay, opt => opt.MapFrom(x => x.AnUserInsNavigation != null ? x.AnUserInsNavigation.AcWorker : string.Empty))
                .ForMember(m => m.RefNumber1, opt => opt.MapFrom(x => x.AcRefNo1))
                .ForMember(m => m.RefNumber2, opt => opt.MapFrom(x => x.AcRefNo2))
                .ForMember(v => v.RefundRelatedDoc, opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty))
                .ForMember(v => v.RefundRelatedDocDate, opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? DateTimeHelper.ToDateWithTime(s.THeRefund.First().AdDocDate, s.THeRefund.First().AdDocTime) : null))
                .ForMember(m => m.VatIn, opt => opt.MapFrom(x => x.AnVatin))
                .ForMember(v => v.ProtectionCode, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcZik : string.Empty))
                .ForMember(v => v.FiscalizationCode, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcJir : string.Empty))
                .ForMember(v => v.FiscalNumber, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AcFiscalNumber : string.Empty))
                .ForMember(m => m.ClerkDisplay, opt => opt.Ignore())
                .ForMember(m => m.ClerkProfilePhoto, opt => opt.Ignore())
                .ForMember(m => m.Sale, opt => opt.Ignore())
                .ForMember(m => m.SysParamCalcInvoOutFallDue, opt => opt.Ignore())
                .ForMember(m => m.SysParamCalcInvoInFallDue, opt => opt.Ignore())
                .ForMember(m => m.SysParamCalcInvoOutFxrate, opt => opt.Ignore())
                .ForMember(m => m.IsCanceled, opt => opt.Ignore())
                .ForMember(m => m.MoveNonMatOpenDate, opt => opt.Ignore())
                .ForMember(m => m.DocTypeIsInitialized, opt => opt.Ignore());


            // Computes the invoice totals, and the invoice projection hands the whole THeMove to
            // this map for its InvoiceSum member. DiscountPercent is the discount's share of the
            // pre-discount amount ForPay + Discount: with Discount 20 and ForPay 80 it is 20 / (80
            // + 20) * 100. Both guards must hold before dividing. A discount of zero or less gives
            // 0, and so does a base of zero or less, which keeps the division off zero: Discount 5
            // with ForPay -5 gives 0 instead of dividing by 0.
            this.CreateMap<THeMove, InvoiceSumDto>()
                .ForMember(m => m.DiscountPercent, opt => opt.MapFrom(x => x.AnDiscount > 0 && x.AnForPay + x.AnDiscount > 0 ? (x.AnDiscount/ (x.AnForPay + x.AnDiscount)) * 100 : 0))
                .ForMember(m => m.Discount, opt => opt.MapFrom(x => x.AnDiscount))
                .ForMember(m => m.Value, opt => opt.MapFrom(x => x.AnValue))
                .ForMember(m => m.Tax, opt => opt.MapFrom(x => x.AnVat))
                .ForMember(m => m.TaxIn, opt => opt.MapFrom(x => x.AnVatin))
                .ForMember(m => m.ForPay, opt => opt.MapFrom(x => x.AnForPay));


            // Builds the update data from an edited invoice. MemberList.None turns off
            // AutoMapper's unmapped-member check for this map, so a new InvoiceUpdateData member
            // that matches no source name stays at its default without a configuration error.
            // Statements are joined back into one comma-separated string, the reverse of the
            // invoice projection's split: ["A","B"] becomes "A,B", a null list stays null, and an
            // empty list becomes "", which reads back as null. InvoiceItems is ignored, so line
            // items never pass through this map.
            CreateMap<InvoiceUpdateDto, InvoiceUpdateData>(MemberList.None)
                .ForMember(m => m.Order, opt => opt.MapFrom(x => x.Doc1))
                .ForMember(m => m.OrderDate, opt => opt.MapFrom(x => x.Doc1Date))
                .ForMember(m => m.OrderForm, opt => opt.MapFrom(x => x.Doc2))
                .ForMember(m => m.OrderFormDate, opt => opt.MapFrom(x => x.Doc2Date))
                .ForMember(m => m.DateDue, opt => opt.MapFrom(x => x.DueDate))
                .ForMember(m => m.TaxDate, opt => opt.MapFrom(x => x.VATDate))
                .ForMember(m => m.Days, opt => opt.MapFrom(x => x.DaysForPayment))
                .ForMember(m => m.TitleText, opt => opt.MapFrom(x => x.HeaderText))
                .ForMember(m => m.DeliveryType, opt => opt.MapFrom(x => x.Delivery))
                .ForMember(m => m.DeliveryPlace, opt => opt.MapFrom(x => x.ParityPost))
                .ForMember(m => m.BuyerID, opt => opt.MapFrom(x => x.BuyerId))
                .ForMember(m => m.RefCode, opt => opt.MapFrom(x => x.RefNo1))
                .ForMember(m => m.RefNumber, opt => opt.MapFrom(x => x.RefNo2))
                .ForMember(m => m.Department, opt => opt.MapFrom(x => x.DepartmentId))
                .ForMember(m => m.Statement, opt => opt.MapFrom(x => x.Statements != null ? string.Join(',',x.Statements): null))
                .ForMember(m => m.InvoiceItems, opt => opt.Ignore())
                .ForMember(m => m.Receiver, opt => opt.MapFrom(x => x.ReceiverId))
                .ForMember(m => m.Issuer, opt => opt.MapFrom(x => x.IssuerId))
                .ForMember(m => m.ThirdParty, opt => opt.MapFrom(x => x.ThirdPartyId))
                .ForMember(m => m.PaymentMethod, opt => opt.MapFrom(x => x.PaymentMethodId))
                .ForMember(m => m.Clerk, opt => opt.MapFrom(x => x.ClerkId));

            // Pairs the same members as the update map but writes create data, again from
            // InvoiceUpdateDto, so the create path also takes the update DTO. The two maps are
            // separate: a pairing changed or added in one is not picked up by the other.
            // Id-suffixed DTO members such as ReceiverId, IssuerId and ClerkId land on the
            // plain-named data members, and Statements is joined with commas in the same way as in
            // the update map.
            CreateMap<InvoiceUpdateDto, InvoiceCreateData>(MemberList.None)
                .ForMember(m => m.Order, opt => opt.MapFrom(x => x.Doc1))
                .ForMember(m => m.OrderDate, opt => opt.MapFrom(x => x.Doc1Date))
                .ForMember(m => m.OrderForm, opt => opt.MapFrom(x => x.Doc2))
                .ForMember(m => m.OrderFormDate, opt => opt.MapFrom(x => x.Doc2Date))
                .ForMember(m => m.DateDue, opt => opt.MapFrom(x => x.DueDate))
                .ForMember(m => m.TaxDate, opt => opt.MapFrom(x => x.VATDate))
                .ForMember(m => m.Days, opt => opt.MapFrom(x => x.DaysForPayment))
                .ForMember(m => m.Department, opt => opt.MapFrom(x => x.DepartmentId))
                .ForMember(m => m.TitleText, opt => opt.MapFrom(x => x.HeaderText))
                .ForMember(m => m.DeliveryType, opt => opt.MapFrom(x => x.Delivery))
                .ForMember(m => m.DeliveryPlace, opt => opt.MapFrom(x => x.ParityPost))
                .ForMember(m => m.BuyerID, opt => opt.MapFrom(x => x.BuyerId))                
                .ForMember(m => m.RefCode, opt => opt.MapFrom(x => x.RefNo1))
                .ForMember(m => m.RefNumber, opt => opt.MapFrom(x => x.RefNo2))
                .ForMember(m => m.Statement, opt => opt.MapFrom(x => x.Statements != null ? string.Join(',',x.Statements): null))
                .ForMember(m => m.InvoiceItems, opt => opt.Ignore())
                .ForMember(m => m.Receiver, opt => opt.MapFrom(x => x.ReceiverId))
                .ForMember(m => m.Issuer, opt => opt.MapFrom(x => x.IssuerId))
                .ForMember(m => m.ThirdParty, opt => opt.MapFrom(x => x.ThirdPartyId))
                .ForMember(m => m.PaymentMethod, opt => opt.MapFrom(x => x.PaymentMethodId))
                .ForMember(m => m.Clerk, opt => opt.MapFrom(x => x.ClerkId));

            // Turns a payment-method entry sent by the client into its data form. PaymentMethodId
            // goes to AcPayMethod, the lowercase value member goes to Amount, and the display name
            // goes to Name. The explicit pairings are declared before IgnoreAllNonExisting is
            // applied to the rest of the map.
            CreateMap<InvoicePaymentMethodDto, PaInvoicePaymentMethodData>()
            .ForMember(m => m.AcPayMethod, opt => opt.MapFrom(x => x.PaymentMethodId))
            .ForMember(m => m.Amount, opt => opt.MapFrom(x => x.value))
            .ForMember(m => m.Name, opt => opt.MapFrom(x => x.PaymentMethodDisplay))
            .IgnoreAllNonExisting();

            // Reads stored cash lines into payment-method DTOs. The invoice projection uses this
            // map for PaymentMethods from THeMoveCash, turning each cash row of the move into one
            // entry. Together with the map above, an entry read this way and sent back keeps its
            // id, name and amount: AcPayMethod to PaymentMethodId and back to AcPayMethod, AcName
            // to PaymentMethodDisplay to Name, and AnAmount to value to Amount.
            CreateMap<THeMoveCash, InvoicePaymentMethodDto>()
            .ForMember(m => m.PaymentMethodId, opt => opt.MapFrom(x => x.AcPayMethod))
            .ForMember(m => m.PaymentMethodDisplay, opt => opt.MapFrom(x => x.AcName))
            .ForMember(m => m.value, opt => opt.MapFrom(x => x.AnAmount));

                // Projects a document-type settings row into the defaults an invoice form starts
                // from. Flag columns hold "T" for true, so each == "T" comparison turns any other
                // value, including null, into false. MaximumCashAmount and DocTypeStatuses are
                // left at their defaults, and DocTypeCancel takes the AcDocTypeStorno column. In
                // the InvoiceDocType projection that follows, Name is the view code plus " - " and
                // the name: view "300" with name "Retail" gives "300 - Retail", while an empty or
                // null name leaves just "300".
                CreateProjection<VPaSetDocType, InvoiceDocTypeDataDto>()
                .ForMember (m => m.DocType, opt => opt.MapFrom(x => x.AcDocType))
                .ForMember (m => m.DefaultNote, opt => opt.MapFrom(x => x.AcDefNote))
                .ForMember (m => m.DefaultPaymentMethod, opt => opt.MapFrom(x => x.AcPayMethod))
                .ForMember (m => m.DefaultReceiverId, opt => opt.MapFrom(x => x.AcReceiver))
                .ForMember (m => m.DefaultIssuerId, opt => opt.MapFrom(x => x.AcIssuer))
                .ForMember (m => m.DefaultDepartmentId, opt => opt.MapFrom(x => x.AcDept))
                .ForMember (m => m.FiscalWorkplaceId, opt => opt.MapFrom(x => x.AcWorkPlace))
                .ForMember (m => m.Archive, opt => opt.MapFrom(x => x.AcDocTypeDms))
                .ForMember (m => m.Classification, opt => opt.MapFrom(x => x.AnClassificationId))
                .ForMember (m => m.IsFiscalDocType, opt => opt.MapFrom(x => x.AcFiscalDocs == "T"))
                .ForMember (m => m.AutoInvoSerialNo, opt => opt.MapFrom(x => x.AcAutoInvoSerialNo == "T"))
                .ForMember (m => m.AllowZeroTotal, opt => opt.MapFrom(x => x.AcAllowZeroTotal == "T"))
                .ForMember (m => m.MaximumCashAmount, opt => opt.Ignore())
                .ForMember (m => m.DocTypeStatuses, opt => opt.Ignore())
                .ForMember (v => v.DocTypeCancel, opt => opt.MapFrom(s => s.AcDocTypeStorno));

                // The invoice form's document types (MoveController.GetFormFilters): each member
                // reads the column the VPaSetDocType to DocumentType map reads for its namesake
                // (Id the document type, Doc1/Doc2 the link document names).
                CreateProjection<VPaSetDocType, InvoiceDocType>()
                .ForMember (m => m.Id, opt => opt.MapFrom(x => x.AcDocType))
                .ForMember (m => m.DocTypeView, opt => opt.MapFrom(x => x.AcDocTypeView))
                .ForMember (m => m.Name, opt => opt.MapFrom(x => x.AcDocTypeView + (string.IsNullOrEmpty(x.AcName) ? "" : " - " + x.AcName)))
                .ForMember (m => m.Receiver, opt => opt.MapFrom(x => x.AcReceiver))
                .ForMember (m => m.PayMethod, opt => opt.MapFrom(x => x.AcPayMethod))
                .ForMember (m => m.Doc1, opt => opt.MapFrom(x => x.AcLinkDocName1))
                .ForMember (m => m.Doc2, opt => opt.MapFrom(x => x.AcLinkDocName2))
                .ForMember (m => m.Department, opt => opt.MapFrom(x => x.AcDept))
                .ForMember (m => m.ISObligDept, opt => opt.MapFrom(x => x.AcIsObligDept == "T"))
                .ForMember (m => m.IsInternal, opt => opt.MapFrom(x => x.AcIsInternalMovmnt == "T"))
                .ForMember (m => m.IsObligCostDrv, opt => opt.MapFrom(x => x.AcIsObligCostDrv == "T"))
                .ForMember (m => m.AllowZeroTotal, opt => opt.MapFrom(x => x.AcAllowZeroTotal == "T"))
                .ForMember (m => m.CheckPositionPriceQty, opt => opt.MapFrom(x => x.AcChkPosPriceQty == "T"))
                .ForMember (m => m.DocTypeDms, opt => opt.MapFrom(x => x.AcDocTypeDms))
                .ForMember (m => m.Classification, opt => opt.MapFrom(x => x.AnClassificationId))
                .ForMember (m => m.CheckIdentDpl, opt => opt.MapFrom(x => x.AcChkIdentDpl == "T"))
                .ForMember (m => m.RoundT, opt => opt.MapFrom(x => x.AnRoundT))
                .ForMember (m => m.RoundValue, opt => opt.MapFrom(x => x.AnRoundValue))
                .ForMember (m => m.RoundPrice, opt => opt.MapFrom(x => x.AnRoundPrice))
                .ForMember (m => m.RoundTfc, opt => opt.MapFrom(x => x.AnRoundTfc))
                .ForMember (m => m.RoundValueOc, opt => opt.MapFrom(x => x.AnRoundValueOc))
                .ForMember (m => m.Issuer, opt => opt.MapFrom(x => x.AcIssuer))
                .ForMember (m => m.DisplayProtocol, opt => opt.Ignore());

            // The form's options (CashRegisterV2Controller.GetFormFilters): document types, statements
            // and departments as value/label pairs, like the received-bill lookups.
            CreateMap<VPaSetDocType, Contracts.v2.ValueLabelDtoV2<string>>()
                .ForMember(m => m.Value, opt => opt.MapFrom(x => x.AcDocType))
                .ForMember(m => m.FormattedValue, opt => opt.MapFrom(x => x.AcDocTypeView))
                .ForMember(m => m.Label, opt => opt.MapFrom(x => x.AcName.Trim()));
            // Statement texts as options. Value takes the Acstatement column and Label takes
            // Acname, both without trimming, unlike the document-type options above whose label is
            // AcName trimmed. FormattedValue is ignored and stays at its default, so only
            // document-type options carry a formatted view code.
            CreateMap<THeSetDocText, Contracts.v2.ValueLabelDtoV2<string>>()
                .ForMember(m => m.Value, opt => opt.MapFrom(x => x.Acstatement))
                .ForMember(m => m.Label, opt => opt.MapFrom(x => x.Acname))
                .ForMember(m => m.FormattedValue, opt => opt.Ignore());
            // Subjects as options. The label falls back to the AcSubject code when AcName2 is null
            // or empty: AcName2 "  Main Store " gives "Main Store", and AcName2 "" gives the
            // subject code itself. A name made only of spaces is not empty by this check, so it
            // trims to an empty label instead of falling back to the code. FormattedValue stays at
            // its default.
            CreateMap<VHeSetSubj, Contracts.v2.ValueLabelDtoV2<string>>()
                .ForMember(m => m.Value, opt => opt.MapFrom(x => x.AcSubject))
                .ForMember(m => m.Label, opt => opt.MapFrom(x => string.IsNullOrEmpty(x.AcName2) ? x.AcSubject : x.AcName2.Trim()))
                .ForMember(m => m.FormattedValue, opt => opt.Ignore());





        }
    }
}

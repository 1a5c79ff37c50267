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
  public class AutoMapperPOCConfiguration : Profile
  {
    public AutoMapperPOCConfiguration()
    {
      // The list display key is built from the subject, acronym, year and number. Each null part
      // becomes an empty string rather than failing. PadLeft(2 + Length) always prepends exactly
      // two zeros rather than padding to a fixed width, so year "24" becomes "0024". Number "15"
      // gets six zeros and becomes "00000015". Doc1NumAdd is appended only when it is above zero.
      // When VoidFlag is true, the whole key is prefixed with "Stornováno '" and closed with "'".
      // A null VoidFlag counts as not voided.
      this.CreateMap<THeMove, ReceivedBillListItemDto>()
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
            .ForMember(m => m.Status, opt => opt.MapFrom(s => s.Status))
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

      // Value carries the raw type code, FormattedValue its display form, and Label the name.
      this.CreateMap<VPaSetDocType, ValueLabelDto<string>>()
            .ForMember(m => m.Value, opt => opt.MapFrom(m => m.DocType))
            .ForMember(m => m.FormattedValue, opt => opt.MapFrom(m => m.ViewValue))
            .ForMember(m => m.Label, opt => opt.MapFrom(m => m.Name));

      this.CreateMap<VHeSetPayRefTemplate, ValueLabelDto<string>>()
          .ForMember(m => m.Value, opt => opt.MapFrom(m => m.RefTemplCode))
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
            .ForMember(v => v.Note, opt => opt.MapFrom(m => m.Note));

      // This maps a subject row onto the driver DTO, the lookup counterpart of the driver block in
      // the detail map.
      this.CreateMap<VHeSetSubj, ReceivedBillDriverDto>()
          .ForMember(m => m.DriverId, opt => opt.MapFrom(m => m.SubjAcKey))
          .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name1))
          .ForMember(m => m.Address, opt => opt.MapFrom(m => m.SubjAddress))
          .ForMember(m => m.PostalCode, opt => opt.MapFrom(m => m.SubjPsc))
          .ForMember(m => m.TaxNumber, opt => opt.MapFrom(m => m.Euid));

      // The same document-text row also maps to StatementDto. Here Label is the long text, while
      // StatementDto keeps Name and Description apart.
      this.CreateMap<THeSetDocText, ValueLabelDto<string>>()
          .ForMember(m => m.Value, opt => opt.MapFrom(m => m.DocText))
          .ForMember(m => m.Label, opt => opt.MapFrom(m => m.Netext));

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
          .ForMember(m => m.Issuer, opt => opt.MapFrom(m => m.Issuer));

      this.CreateMap<VPaSetDocType, DocumentsDocType>()
          .ForMember(m => m.Id, opt => opt.MapFrom(m => m.DocType))
          .ForMember(m => m.DocTypeView, opt => opt.MapFrom(m => m.ViewValue))
          .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name))
          .ForMember(m => m.Classification, opt => opt.MapFrom(m => m.SetAsCl))
          .ForMember(m => m.ClassificationName, opt => opt.MapFrom(m => m.SetAsClView))
          .ForMember(m => m.ClassificationType, opt => opt.MapFrom(m => m.SetAsClType));

      this.CreateMap<VPaSysUsersSelect, ReceivedBillClerkDto>()
          .ForMember(m => m.ClerkId, opt => opt.MapFrom(m => m.SysuAcKey))
          .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name));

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
          .ForMember(v => v.Note, opt => opt.MapFrom(m => m.Note));

      // TaxId becomes the VAT code that item lines refer to, and TaxRate becomes the numeric rate.
      this.CreateMap<THeSetTax, TaxBasicDto>()
          .ForMember(v => v.VatCode, opt => opt.MapFrom(m => m.TaxId))
          .ForMember(v => v.Vat, opt => opt.MapFrom(m => m.TaxRate))
          .ForMember(v => v.Name, opt => opt.MapFrom(m => m.Name));

      // Units are offered by their id, with the abbreviation as the visible label. Item lines
      // elsewhere carry the abbreviation itself (UnitAbbr), not the id.
      this.CreateMap<THeSetUm, ValueLabelDto<string>>()
          .ForMember(v => v.Value, opt => opt.MapFrom(m => m.UnitId))
          .ForMember(v => v.Label, opt => opt.MapFrom(m => m.UnitAbbr));

      this.CreateMap<VHeSubjDeptLook, ValueLabelDto<string>>()
          .ForMember(v => v.Value, opt => opt.MapFrom(m => m.Qx))
          .ForMember(v => v.Label, opt => opt.MapFrom(m => m.Name));

      this.CreateMap<THeCostDrv, ValueLabelDto<string>>()
          .ForMember(v => v.Value, opt => opt.MapFrom(m => m.CostDrv))
          .ForMember(v => v.Label, opt => opt.MapFrom(m => m.Name));

      this.CreateMap<VHeSetSubj, ValueLabelDto<string>>()
          .ForMember(v => v.Value, opt => opt.MapFrom(m => m.SubjAcKey))
          .ForMember(v => v.Label, opt => opt.MapFrom(m => m.Name1));

      this.CreateMap<THeSetItem, ReceivedBilIdentResultDto>()
          .ForMember(v => v.Ident, opt => opt.MapFrom(m => m.MoitIdent))
          .ForMember(v => v.Name, opt => opt.MapFrom(m => m.MoitName1))
          .ForMember(v => v.Price, opt => opt.MapFrom(m => m.MoitPrice));

      // Id is the document's own key, while AcKey holds the key of the record it is filed under.
      this.CreateMap<TMnDocuments, LinkedDocumentDto>()
          .ForMember(v => v.Id, opt => opt.MapFrom(m => m.MnDocQx))
          .ForMember(v => v.AcKey, opt => opt.MapFrom(m => m.MnDocInQx))
          .ForMember(v => v.Status, opt => opt.MapFrom(m => m.MnStatus));

      // Several link and view sources map onto the same PaConnectionDataPoc shape so callers can
      // merge them into one list. This source fills no Date or TypeOfDocument, so those stay at
      // their defaults.
      this.CreateMap<PaLinkDoc, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.Ackey))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AckeyView))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.Aclnkkey))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.AclnkkeyView))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.Acvalue));

      this.CreateMap<THeLinkMoveMove, PaConnectionDataPoc > ()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKey))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKey))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.AclnkKeyView))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValue))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));

      // The advance and move document views share identical column names. Their maps must stay
      // identical for merged link lists to be consistent.
      this.CreateMap<VHeViewDocAdvance, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKeyValue))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.ViewAcKeyValue))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKeyValue))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.ViewAclnkKeyValue))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValueValue))
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));

      this.CreateMap<VHeViewDocMove, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKeyValue))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.ViewAcKeyValue))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKeyValue))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.ViewAclnkKeyValue))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValueValue))
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));

      this.CreateMap<THeLinkMoveItemOrderItem, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKey))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
          .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AclnkKey))
          .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.AclnkKeyView))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.Date))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AcValue))
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDocument));

      // A move used as a link row has no counterpart key, so Aclnkkey and AclnkkeyView are left
      // unset. Date comes from the preparation date, not the VAT date.
      this.CreateMap<THeMove, PaConnectionDataPoc>()
          .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.Qx))
          .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
          .ForMember(v => v.Date, opt => opt.MapFrom(m => m.DocPrepDate))
          .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.Doc1YyNumAdd))
          .ForMember(v => v.TypeOfDocument, opt => opt.MapFrom(m => m.TypeOfDoc));

      this.CreateMap<VHeSetPayMet, PaymentMethodDto>()
          .ForMember(v => v.PaymentMethod, opt => opt.MapFrom(m => m.SetPayMet))
          .ForMember(v => v.Name, opt => opt.MapFrom(m => m.Name))
          .ForMember(v => v.SetOf, opt => opt.MapFrom(m => m.SetOf))
          .ForMember(v => v.FiscalGroupMn, opt => opt.MapFrom(m => m.FaSgName))
          .ForMember(v => v.FiscalGroup, opt => opt.MapFrom(m => m.FaSg));

      // Currencies are keyed by their value-type code, which is what the Currency fields of the
      // bill maps carry.
      this.CreateMap<VHeSetCurrency, ValueLabelDto<string>>()
          .ForMember(m => m.Value, opt => opt.MapFrom(m => m.SetValueType))
          .ForMember(m => m.Label, opt => opt.MapFrom(m => m.Name));

      this.CreateMap<THeSetDelMet, ValueLabelDto<string>>()
          .ForMember(m => m.Value, opt => opt.MapFrom(m => m.SetDelMet))
          .ForMember(m => m.Label, opt => opt.MapFrom(m => m.Name));

      // The same user view also maps to ReceivedBillClerkDto. Both use SysuAcKey as the
      // identifier.
      this.CreateMap<VPaSysUsersSelect, ValueLabelDto<string>>()
          .ForMember(m => m.Value, opt => opt.MapFrom(m => m.SysuAcKey))
          .ForMember(m => m.Label, opt => opt.MapFrom(m => m.Name));

      this.CreateMap<THeSetDocText, StatementDto>()
          .ForMember(m => m.Statement, opt => opt.MapFrom(m => m.DocText))
          .ForMember(m => m.Name, opt => opt.MapFrom(m => m.Name))
          .ForMember(m => m.Description, opt => opt.MapFrom(m => m.Netext));

      // MoveQid and DocumentQid tie a filed document to its move. User carries the filing user as
      // stored.
      this.CreateMap<TMnLinkMnemoMove, InvoiceDocument>()
          .ForMember(m => m.AcKey, opt => opt.MapFrom(m => m.AcKey))
          .ForMember(m => m.AcKeyView, opt => opt.MapFrom(m => m.AcKeyView))
          .ForMember(m => m.Date, opt => opt.MapFrom(m => m.DateIssue))
          .ForMember(m => m.MoveQid, opt => opt.MapFrom(m => m.MnQx))
          .ForMember(m => m.DocumentQid, opt => opt.MapFrom(m => m.DocumentQx))
          .ForMember(m => m.DocumentAcKey, opt => opt.MapFrom(m => m.AcKeyDoc))
          .ForMember(m => m.User, opt => opt.MapFrom(m => m.SpisUser));

      // The names match on both sides. The explicit members make the copied set visible; others
      // still map by convention.
      this.CreateMap<PaMoveAdvancePaymentLinksResponse, AdvancePaymentLink>()
          .ForMember(d => d.AcKeyView, opt => opt.MapFrom(d => d.AcKeyView))
          .ForMember(d => d.Marked, opt => opt.MapFrom(d => d.Marked))
          .ForMember(d => d.UseDoc1Doc2, opt => opt.MapFrom(d => d.UseDoc1Doc2))
          .ForMember(d => d.UseDateVatFromInvoice, opt => opt.MapFrom(d => d.UseDateVatFromInvoice));
    }


  }
}

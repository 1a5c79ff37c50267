using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.CashRegister
{
    /// <summary>
    /// Settings of an invoice document type: its defaults and flags.
    /// </summary>
    public class InvoiceDocTypeDataDto
    {
        public string DocType { get; set; }
        public string DefaultNote { get; set; }
        public string DefaultPaymentMethod { get; set; }
        public string DefaultReceiverId { get; set; }
        public string DefaultIssuerId { get; set; }
        public string DefaultDepartmentId { get; set; }
        public string FiscalWorkplaceId { get; set; }
        public string Archive { get; set; }
        public int? Classification { get; set; }
        public bool IsFiscalDocType { get; set; }
        public bool AutoInvoSerialNo { get; set; }
        public bool AllowZeroTotal { get; set; }
        public decimal MaximumCashAmount { get; set; }
        public List<ValueLabelDtoV2<string>> DocTypeStatuses { get; set; }
        public string DocTypeCancel { get; set; }
    }
}

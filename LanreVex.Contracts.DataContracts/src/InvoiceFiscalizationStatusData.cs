/*
 * Fiscalization record of an invoice with raw values: a DateTime timestamp plus separate user,
 * device and device-type ids, codes and names. InvoiceFiscalizationGridItemData keeps only the
 * formatted text and names.
 */
using System;

namespace LanreVex.Contracts.DataContracts
{
    public class InvoiceFiscalizationStatusData
    {
        public Int32 InvoiceId { get; set; }
        public String InvoiceRef { get; set; }        
        public DateTime InvoiceUts { get; set; }        
        public String InvoiceType { get; set; }
        public String DocumentType { get; set; }
        public String Jir { get; set; }
        public Int32 UserId { get; set; }
        public String UserName { get; set; }
        public Int32 DeviceId { get; set; }
        public Int32 DeviceNumber { get; set; }
        public Int32 DeviceTypeId { get; set; }
        public String DeviceTypeCode { get; set; }
        public String DeviceTypeName { get; set; }
    }
}

/*
 * Identifies one earlier invoice by premise, device and number, with its issue time; the time is a
 * non-nullable DateTime, so it reads DateTime.MinValue unless set.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    using System;

    public class FiscalizeBillReferenceInvoiceData
    {
        public string BusinessPremiseID { get; set; }

        public string ElectronicDeviceID { get; set; }

        public string InvoiceNumber { get; set; }

        public DateTime ReferenceInvoiceIssueDateTime { get; set; }
    }
}

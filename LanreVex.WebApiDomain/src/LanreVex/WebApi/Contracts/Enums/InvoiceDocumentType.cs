/*
 * Two- and three-letter codes for invoice document kinds; each kind has a matching cancel code,
 * such as NI with NC, AP with APC and IC with ICC.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class InvoiceDocumentType
{
    public const string NormalInvoice = "NI";
    public const string NormalCancel = "NC";
    public const string AdvancePayment = "AP";
    public const string AdvancePaymentCancel = "APC";
    public const string InvoiceCopy = "IC";
    public const string InvoiceCancelCopy = "ICC";
    public const string ProformaInvoice = "PI";
    public const string ProformaCancelInvoice = "PCI";
    public const string TestInvoice = "TI";
    public const string TestCancelInvoice = "TCI";
}

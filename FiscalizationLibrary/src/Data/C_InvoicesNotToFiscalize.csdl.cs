/*
 * Entity type pairing an integer site_id with a string invoiceKey.
 */
namespace FiscalizationLibrary.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

public partial class C_InvoicesNotToFiscalize
{

    public int site_id { get; set; }

    public string invoiceKey { get; set; }

}

}

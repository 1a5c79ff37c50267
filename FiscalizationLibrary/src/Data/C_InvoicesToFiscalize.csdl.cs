/*
 * Entity type pairing a string site_uid with an integer invoice_id.
 */
namespace FiscalizationLibrary.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

public partial class C_InvoicesToFiscalize
{

    public string site_uid { get; set; }

    public int invoice_id { get; set; }

}

}

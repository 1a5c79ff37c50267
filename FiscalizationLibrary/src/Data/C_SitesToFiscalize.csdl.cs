/*
 * Entity type holding only an integer site_id.
 */
namespace FiscalizationLibrary.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

public partial class C_SitesToFiscalize
{

    public int site_id { get; set; }

}

}

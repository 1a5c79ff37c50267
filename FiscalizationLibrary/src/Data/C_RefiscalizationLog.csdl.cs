/*
 * Entity type for a log row keyed by log_id, holding optional site and invoice ids, a status
 * string, an optional date, details and request text.
 */
namespace FiscalizationLibrary.Data
{
using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

public partial class C_RefiscalizationLog
{

    public int log_id { get; set; }

    public Nullable<int> site_id { get; set; }

    public Nullable<int> invoice_id { get; set; }

    public string fiscalization_status { get; set; }

    public Nullable<System.DateTime> log_date { get; set; }

    public string details { get; set; }

    public string request { get; set; }

}

}

/*
 * Describes a report tree as nested lists. A category holds FormReports directly and also through
 * named subcategories. A multiple model groups several such trees under one Id and Type.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ReportTreeViewModel
    {
        public string Id { get; set; }
        public string Category { get; set; }
        public List<FormReports> FormReports { get; set; }
        public List<ReportTreeSubCategory> SubCategory { get; set; }
    }

    /// <summary>
    /// Leaf entry with a report key, names and three flags; categories and subcategories both hold
    /// lists of it.
    /// </summary>
    public class FormReports
    {
        public string Report { get; set; }
        public string Name { get; set; }
        public string FormName { get; set; }
        public bool Fiscalize { get; set; }
        public bool IsInternal { get; set; }
        public bool SignatureRequired { get; set; }
    }

    public class ReportTreeSubCategory
    {
        public string SubCategory { get; set; }
        public List<FormReports> FormReports { get; set; }
    }

    public class MultipleReportTreeViewModel
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }
    }
}

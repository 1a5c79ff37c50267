using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// One category node of a report tree: reports sit directly under the category and also inside
    /// sub-category groups.
    /// </summary>
    public class ReportTreeViewModel
    {
      
        public string Id { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// The list is not initialised here, so it stays null until assigned, and so does
        /// SubCategory.
        /// </summary>
        public List<FormReports> FormReports { get; set; }
        public List<ReportTreeSubCategory> SubCategory { get; set; }
    }

    /// <summary>
    /// A single report entry, used by both category-level and sub-category lists.
    /// </summary>
    public class FormReports
    {
        public string Report { get; set; }
        public string Name { get; set; }
        public string FormName { get; set; }
        public Boolean Fiscalize { get; set; }
        public Boolean IsInternal { get; set; }
        public Boolean SignatureRequired { get; set; }
    }

    public class ReportTreeSubCategory
    {
        public string SubCategory { get; set; }
        public List<FormReports> FormReports { get; set; }
    }

    /// <summary>
    /// Groups several category trees under one Id and Type.
    /// </summary>
    public class MultipleReportTreeViewModel
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }
    }
}

using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    /// <summary>A document type in a select list: "formatted code - name".</summary>
    public class DocTypeSelectListViewModel
    {
        public string Id { get; set; }
        public string DocTypeView { get; set; }
        public string DocTypeDms { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A document type's two counters and its default note as plain text.</summary>
    public class DocCountersViewModel
    {
        public string PdfText { get; set; }
        public bool Counter1Visible { get; set; }
        public bool Counter2Visible { get; set; }
        public string Counter1Name { get; set; }
        public string Counter2Name { get; set; }
    }

    /// <summary>A document type's fiscal work place and its close date ("yyyy-MM-dd").</summary>
    public class DocTypesSettingDateViewModel
    {
        public string FiscalWorkplaceCloseDate { get; set; }
        public string FiscalWorkplace { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A cash register device in a list: "formatted code - name".</summary>
    public class CashRegisterDeviceListViewModel
    {
        public string AcDocType { get; set; }
        public string Name { get; set; }
    }
}

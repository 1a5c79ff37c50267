/*
 * Extends the base grid filter, so a calendar entry type page carries a date range, keywords and
 * paging alongside its own Items, color and icon lookups. There is no constructor, so every list
 * starts null.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.Base.Mvc;
using System;
using System.Collections.Generic;
using System.Web;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class SetCalEntryTypesViewModel : BaseGridFilterModel
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public IEnumerable<CalendarEntryType> Items { get; set; }
        public IEnumerable<LookupItemResponse> MainColors { get; set; }
        public IEnumerable<LookupItemResponse> Icons { get; set; }
        public string LookupSB { get; set; }
        public string ProvisionSignedBy { get; set; }
    }
}

/*
 * Request, response and lookup shapes for the holiday and work-calendar features, with no behavior
 * except TimeSpanDto's derived minutes. The import flows carry dates as strings, so parsing and
 * format checks fall to the code that reads them. The conflict and totals results use nullable
 * DateTime and int fields that may be absent. ImportHolidaysRequest embeds the ImportHolidayData
 * rows chosen for import in CodebookItems.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.WorkHours
{
    public class TimeSpanDto
    {
        public int Hours { get; set; }
        public int Minutes { get; set; }
        /// <summary>
        /// Computed on each read and never stored: Hours 2 and Minutes 30 give 150. Minutes is not
        /// range-checked, so Hours 1 and Minutes 90 also give 150, and very large Hours wrap around
        /// in the default unchecked context.
        /// </summary>
        public int TotalMinutes => Hours * 60 + Minutes;
    }


    public class CalendarEntryTypeKLookupItem
    {
        public string SetOf { get; set; }
        public string Name { get; set; }
        public int QId { get; set; }
        public string AbsenceType { get; set; }
    }

    public class HolidayConflictItem
    {
        public string AcCalendarId { get; set; }
        public string AcCalendarName { get; set; }
        public int? AnQId { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public string AcType2 { get; set; }
        public string AcName { get; set; }
        public string AcAbsenceType { get; set; }
    }

    public class ImportHolidayData
    {
        /// <summary>
        /// Selection flag for each row; the model itself does not filter on it.
        /// </summary>
        public bool Marked { get; set; }
        public string Date { get; set; }
        public string DateEnd { get; set; }
        public string Name { get; set; }
        public string Localization { get; set; }
        public string SetOf { get; set; } // Šifra iz K_Calendar (legislativna šifra)
        public int? Year { get; set; }
        public string Canton { get; set; }
        public string Religion { get; set; }
    }

    public class ImportHolidaysRequest
    {
        public int? Year { get; set; }
        public string Localization { get; set; }
        public string CalendarId { get; set; }
        public string EntryTypeSetOf { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        /// <summary>
        /// Two independent flags with no default set here, so both are false unless the caller
        /// sends them.
        /// </summary>
        public bool WriteToSubordinates { get; set; }
        public bool OverwriteExisting { get; set; }
        public List<ImportHolidayData> CodebookItems { get; set; }
    }

    public class ImportHolidaysCodebookRequest
    {
        public int? Year { get; set; }
        public string Locale { get; set; }
        public string Legislation { get; set; }
        public string Religion { get; set; }
    }

    public class PersonCalendarTotalResult
    {
        public string AcWorker { get; set; }
        public int? AnQid { get; set; }
        public DateTime? AdDateStartPlan { get; set; }
        public DateTime? AdDateEndPlan { get; set; }
        public int? AnLengthPlanMin { get; set; }
        public int? AnLengthActualMin { get; set; }
        public int? AnLengthTotalMin { get; set; }
        public int? AnAbsenceTotalMin { get; set; }
        public int? AnOvertimeMin { get; set; }
        public string AcTotalPlan { get; set; }
        public string AcTotal { get; set; }
        public string AcTotalValid { get; set; }
        public string AcTotalAbsence { get; set; }
        public string AcOvertime { get; set; }
        /// <summary>
        /// Each total exists both as an int? minute count and as a preformatted string, as AcSaldo
        /// does beside AnSaldoMin; nothing here keeps the two consistent.
        /// </summary>
        public int? AnSaldoMin { get; set; }
        public string AcSaldo { get; set; }
    }

    public class CalendarApproveStatusNumber
    {
        public int InProgress { get; set; }
    }

    public class FilterValueLabelItem
    {
        public string Value { get; set; }
        public string Label { get; set; }
    }

    public class HolidaysFilterMetadataResponse
    {
        public List<FilterValueLabelItem> Legislations { get; set; }
        public List<FilterValueLabelItem> Religions { get; set; }
        /// <summary>
        /// The show flags sit beside the lists, so a list may be present and still be hidden.
        /// </summary>
        public bool ShowLegislation { get; set; }
        public bool ShowReligion { get; set; }
    }

    public class HolidaysFilterRequest
    {
        public string Search { get; set; }
        public int? Year { get; set; }
        public string Country { get; set; }
        public string Legislation { get; set; }
        public string Religion { get; set; }
    }
}

/*
 * Defines the filter and paging models that grid pages bind to. BaseGridFilterModel adds a date
 * range, keywords and decimal-place settings to the sortable paging base. GridColumnFilterModel
 * adds one free-form column filter on top, and every other model here derives from it except
 * CashTransactionsRequest, which derives from PagedRequest. Several models redeclare DateFrom and
 * DateTo as nullable, which hides the base non-nullable pair. Their constructors fill in default
 * windows such as the month ending today or the current year.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.Base.Mvc;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Enums = LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// DateFrom and DateTo are non-nullable, so a fresh instance holds DateTime.MinValue in both
    /// until a constructor or caller sets them. Both carry the same display-format attribute, keyed
    /// to the localized "DateFormat" name. The three decimal-place counts start at zero.
    /// </summary>
    public class BaseGridFilterModel : AjaxGridSortablePagingModel
    {
        [DynamicDisplayFormatAttribute(ApplyFormatInEditMode = true, LocFormatName = "DateFormat")]
        public DateTime DateFrom { get; set; }
        [DynamicDisplayFormatAttribute(ApplyFormatInEditMode = true, LocFormatName = "DateFormat")]
        public DateTime DateTo { get; set; }
        public string Keywords { get; set; }
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public bool OurCompIsName2 { get; set; }
        public string Description { get; set; }
    }

    public class DeviceSynchronizationFilterModel : GridColumnFilterModel
    {
        public int DeviceId { get; set; }
    }

    public class TaskGridFilterModel : GridColumnFilterModel
    {
        public TaskFilterType TasksFilter { get; set; }
    }

    public class DocumentTaskGridFilterModel : GridColumnFilterModel
    {
        public string DocumentId { get; set; }
    }

    public class DocumentTaskChatLogGridFilterModel : GridColumnFilterModel
    {
        public int DocumentQId { get; set; }
        public int TaskQid { get; set; }
        public string TaskType { get; set; }
    }

    /// <summary>
    /// ReportTree starts null here and in every other model that declares one; no constructor fills
    /// it, so readers must allow for null.
    /// </summary>
    public class WholesaleGridFilterModel : GridColumnFilterModel
    {
        public ItemsDisplayFilterType WholesaleFilter { get; set; }
        public string DocType { get; set; }
        public string Currency { get; set; }
        public string CashRegType { get; set; }
        public string FormName { get; set; }
        public string LastPrint { get; set; }
        public bool CanSendMER { get; set; }
        public bool CanSendSEF { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
    }

    public class WorkOrdersGridFilterModel : GridColumnFilterModel
    {
        public string Key { get; set; }
        public string No { get; set; }
        public string ResursID { get; set; }
        public string DocType { get; set; }
        public string Ident { get; set; }
        public string Status { get; set; }
        public string Product { get; set; }
        public string ItemType { get; set; }
        public string ProductionType { get; set; }
        public string ParentKey { get; set; }
        /// <summary>
        /// These lists start null and are separate from the single-value DocType, Ident and Status
        /// strings above; neither side is filled from the other.
        /// </summary>
        public List<string> DocTypes { get; set; }
        public List<string> Idents { get; set; }
        public List<string> Statuses { get; set; }
        public List<string> Resources { get; set; }
        public List<string> Workers { get; set; }

        public bool DataFromDailyPlan { get; set; }
        public bool ActiveWorkOrders { get; set; }
        public bool EmployeeHasPersonalFolder { get; set; }

        /// <summary>
        /// Sets the inherited non-nullable range to the month ending today: DateTo is today at
        /// midnight and DateFrom one calendar month earlier. AddMonths clamps the day, so on the
        /// 31st after a 30-day month DateFrom lands on the 30th.
        /// </summary>
        public WorkOrdersGridFilterModel()
        {
            DateFrom = DateTime.Now.Date.AddMonths(-1);
            DateTo = DateTime.Now.Date;
        }
    }

    public class AdvancePaymentGridFilterModel : GridColumnFilterModel
    {
        public ItemsDisplayFilterType ItemDisplayFilter { get; set; }
        public string DocType { get; set; }
        public string Author { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
    }

    public class OrderFilterModel : GridColumnFilterModel
    {
        public string DocType { get; set; }
        public ItemsDisplayFilterType ItemDisplayFilter { get; set; }
        public LanreVex.WebApi.Contracts.Enums.OrderType OrderType { get; set; }
        public bool HasOrderCalendar { get; set; }

        public List<ReportTreeViewModel> ReportTree { get; set; }

        /// <summary>
        /// DateTo must be set first because DateFrom is built from its year and month. On the 17th,
        /// DateFrom is the 1st of the same month and DateTo the 17th, both at midnight; on the 1st
        /// the two are equal. Start and Length are inherited paging members, set here to 1 and 10.
        /// </summary>
        public OrderFilterModel()
        {
            DateTo = DateTime.Now.Date;
            DateFrom = new DateTime(DateTo.Year, DateTo.Month, 1);
            Start = 1;
            Length = 10;
        }
    }

    public class PriceChangeGridFilterModel : GridColumnFilterModel
    {
        public string DocType { get; set; }
    }

    public class ProductsGridFilterModel : GridColumnFilterModel
    {
        public string Type { get; set; }
        public string Category { get; set; }
        public string MeasurementUnit { get; set; }
        public string SupplierId { get; set; }
        public int Status { get; set; } //active inactive
    }

    /// <summary>
    /// Redeclares DateFrom and DateTo as nullable, hiding the inherited non-nullable pair. Code
    /// that holds the object as a base type reads the base properties, which this class never sets.
    /// </summary>
    public class DocumentsGridFilterModel : GridColumnFilterModel
    {
        public List<string> DocTypes { get; set; }
        public string SubjectId { get; set; }
        public List<string> Classifications { get; set; }
        public List<string> Statuses { get; set; }
        public List<string> Users { get; set; }
        public List<FormButton> Workflows { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool ShowDeleted { get; set; }
        public string CaseNumber { get; set; }
        public string CaseNumberView { get; set; }
        public List<string> Departments { get; set; }
        public List<string> CostDrvs { get; set; }
        /// <summary>
        /// Fills the nullable pair declared in this class with the same month-ending-today window
        /// as WorkOrdersGridFilterModel. The hidden base pair keeps DateTime.MinValue.
        /// </summary>
        public DocumentsGridFilterModel()
        {
            DateFrom = DateTime.Now.Date.AddMonths(-1);
            DateTo = DateTime.Now.Date;
        }
    }

    public class EmployeesGridFilterModel : GridColumnFilterModel
    {
        public List<string> EmploymentStatuses { get; set; }
        public List<string> WorkingPlaces { get; set; }
        public List<string> Departments { get; set; }
        public List<string> WorkingStatuses { get; set; }
        public WebApi.Contracts.FilterDropdownData.EmployeesFilterData EmployeesFilterData { get; set; }
        public string Status { get; set; }


        /// <summary>
        /// Covers the current calendar year, from 1 January to 31 December, both at midnight, so
        /// DateTo has no time of day. This class does not redeclare the dates, so these are the
        /// inherited non-nullable properties.
        /// </summary>
        public EmployeesGridFilterModel()
        {
            DateFrom = new DateTime(DateTime.Now.Year, 1, 1);
            DateTo = new DateTime(DateTime.Now.Year, 12, 31);
        }
    }

    /// <summary>
    /// FilterDateFrom and FilterDateTo are plain strings, kept apart from the inherited DateTime
    /// range; nothing here parses them or links the two.
    /// </summary>
    public class EvaluationGridFilterModel : GridColumnFilterModel
    {
        public string Status { get; set; }
        public string FilterDateFrom { get; set; }
        public string FilterDateTo { get; set; }
    }

    public class StockGridFilterModel : GridColumnFilterModel
    {
        public string Warehouse { get; set; }
        public string Subject { get; set; }
        public string DocType { get; set; }
        public string Ident { get; set; }
        public string SetOfItem { get; set; }
        public string PriceType { get; set; }
        public string FitlerType { get; set; }
        public string FilterByIdents { get; set; }
        public string ReportType { get; set; }

        public string EnterSerialNumber { get; set; }
        public string SerialNumber { get; set; }

        //stock and stock card filters
        public DateTime? DateTo { get; set; }
        public DateTime? DateFrom { get; set; }

        //move filter
        public DateTime? MoveOpenDate { get; set; }

        //report trees
        public List<ReportTreeViewModel> ReportTreeStock { get; set; }
        public List<ReportTreeViewModel> ReportTreeStockCard { get; set; }
        public List<ReportTreeViewModel> ReportTreeSerialNumbers { get; set; }

        /// <summary>
        /// Only DateFrom is set, to 2 January of the current year, on the nullable property this
        /// class declares. DateTo stays null, and the hidden base pair stays at DateTime.MinValue.
        /// </summary>
        public StockGridFilterModel()
        {
            DateFrom = new DateTime(DateTime.Now.Year, 1, 2);
        }
    }

    /// <summary>
    /// Carries four optional from/to date pairs plus its own nullable DateFrom and DateTo that hide
    /// the inherited pair. There is no constructor, so every bound starts null.
    /// </summary>
    public class IssuedInvoicesBillingGridModel : GridColumnFilterModel
    {
        public string PrintType { get; set; }
        public string DocType { get; set; }
        public string SetOfItem { get; set; }
        public string Warehouse { get; set; }
        public string Ident { get; set; }
        public string ENU { get; set; }

        public string Buyers { get; set; }
        public string Referent { get; set; }
        public string Clerk { get; set; }
        public string Order { get; set; }
        public string OrderForm { get; set; }
        public string BuyerType { get; set; }
        public string Status { get; set; }
        public string PrimaryCategoryId { get; set; }
        public string SecondaryCategoryId { get; set; }
        public string Department { get; set; }
        public string PaymentType { get; set; }
        public string PriceType { get; set; }
        public string District { get; set; }
        public bool CrossSection { get; set; }

        public DateTime? DeliveryNoteFrom { get; set; }
        public DateTime? DeliveryNoteTo { get; set; }
        public DateTime? BillFrom { get; set; }
        public DateTime? BillTo { get; set; }
        public DateTime? DueDateFrom { get; set; }
        public DateTime? DueDateTo { get; set; }
        public DateTime? VatDateFrom { get; set; }
        public DateTime? VatDateTo { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? DateFrom { get; set; }

        public List<MultipleReportTreeViewModel> MultiReportTree { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
    }

    /// <summary>
    /// As in the billing model, the nullable DateFrom and DateTo hide the inherited pair and start
    /// null. DateOption is a plain string that nothing here ties to them.
    /// </summary>
    public class IssuedInvoicesBillingKEPGridModel : GridColumnFilterModel
    {
        public string PrintType { get; set; }
        public string LastPrint { get; set; }
        public string DocType { get; set; }
        public string SetOfItem { get; set; }
        public string Warehouse { get; set; }
        public string ObjectPointOfSale { get; set; }
        public string Status { get; set; }
        public string DateOption { get; set; }
        public string PriceType { get; set; }
        public string SearchPriceType { get; set; }
        public string DocTypeNegProcurement { get; set; }
        public string PaymentType { get; set; }
        public bool MergeInvoices { get; set; }
        public bool CollectiveDocumentsOnly { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? DateFrom { get; set; }

        public List<ReportTreeViewModel> ReportTree { get; set; }
    }

    /// <summary>
    /// Adds no members; it carries exactly what GridColumnFilterModel and its bases define.
    /// </summary>
    public class VehiclesGridFilterModel : GridColumnFilterModel
    {
    }

    public class CasesGridFilterModel : GridColumnFilterModel
    {
        /// <summary>
        /// Statuses, a list of CostDrvStatus, and Status, a single string, are independent
        /// properties.
        /// </summary>
        public List<CostDrvStatus> Statuses { get; set; }
        public string Status { get; set; }
        public string Customer { get; set; }
        public string OppositeParty { get; set; }
        public string Representative { get; set; }
        public string CaseNumber { get; set; }
        public string CaseNumberView { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        /// <summary>
        /// Uses the same month-ending-today window as DocumentsGridFilterModel, again on the
        /// nullable pair that hides the base range.
        /// </summary>
        public CasesGridFilterModel()
        {
            DateFrom = DateTime.Now.Date.AddMonths(-1);
            DateTo = DateTime.Now.Date;
        }
    }

    public class EventsGridFilterModel : GridColumnFilterModel
    {
        public List<string> Organizers { get; set; }
        public List<string> Cases { get; set; }
        public List<string> CalendarTypes { get; set; }
    }

    public class TravelOrdersGridFilterModel : GridColumnFilterModel
    {
        public string Payer { get; set; }
        public List<string> DocTypes { get; set; }
        public List<string> Workers { get; set; }
        public List<string> Departments { get; set; }
        public List<string> Statuses { get; set; }
        public List<string> Vehicles { get; set; }
        public string UserWorker { get; set; }
        public string DocumentType { get; set; }

        public WebApi.Contracts.FilterDropdownData.TravelOrdersFilterData TravelOrdersFilterData { get; set; }

        /// <summary>
        /// TravelDateFrom and TravelDateTo are separate from the inherited DateFrom and DateTo and
        /// start null.
        /// </summary>
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }

        public List<ReportTreeViewModel> ReportTree { get; set; }

        public string DateFormat { get; set; }
        /// <summary>
        /// Copies the localized date format once, when the instance is created, so a later change
        /// to the localizer value does not reach an existing instance.
        /// </summary>
        public TravelOrdersGridFilterModel()
        {
            DateFormat = LanreVex_Data.Localizations.Localizer.Loc.DateFormat;
        }
    }

    /// <summary>
    /// Pairs lists of option objects (Workers, Types) with lists of strings (SelectedWorkers,
    /// SelectedTypes); nothing here keeps the two sides in step.
    /// </summary>
    public class EducationGridFilterModel : GridColumnFilterModel
    {
        public List<WebApi.Contracts.FilterDropdownData.EmployeeFilterData> Workers { get; set; }
        public List<string> SelectedWorkers { get; set; }
        public List<EducationTypeFilterData> Types { get; set; }
        public List<string> SelectedTypes { get; set; }
        public List<string> Performers { get; set; }
        public List<string> Names { get; set; }
    }

    public class PayOrdersGridFilterModel : GridColumnFilterModel
    {
        public string Status { get; set; }
        public string DocumentType { get; set; }
        public List<LookupItemResponse> DocTypes { get; set; }
        public string AcKey { get; set; }
        public string DocumentTypeFull { get; set; }
        public PayOrderTotals Totals { get; set; }
        public string PurposeLabel { get; set; }
    }

    /// <summary>
    /// DocumentType and PaymentMethod are string arrays here, while CashTransactionsRequest keeps
    /// PaymentMethod as a single string.
    /// </summary>
    public class CashTransactionsViewModel : GridColumnFilterModel
    {
        public string AcKey { get; set; }
        public string Type { get; set; }
        public string DocType { get; set; }
        public string TypeTitle { get; set; }
        public string Page { get; set; }
        public string[] DocumentType { get; set; }
        public ItemsDisplayFilterType PeriodFilter { get; set; }
        public string[] PaymentMethod { get; set; }
        public string SubjectId { get; set; }
        public string Currency { get; set; }
        public List<LookupItemResponse> DocTypes { get; set; }
        public List<LookupItemResponse> PaymentMethods { get; set; }

        public List<ReportTreeViewModel> ReportTreeReceipt { get; set; }
        public List<ReportTreeViewModel> ReportTreeDisbursement { get; set; }
    }

    /// <summary>
    /// Has none of the column filter fields, because it derives from PagedRequest. Its DateFrom and
    /// DateTo are non-nullable and start at DateTime.MinValue.
    /// </summary>
    public class CashTransactionsRequest : PagedRequest
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string StatusConfirmed { get; set; }
        public string StatusNotConfirmed { get; set; }
        public string DateFormat { get; set; }

        //default filter
        public string PaymentMethod { get; set; }
        public string Currency { get; set; }
        public string SubjectId { get; set; }
        /// <summary>
        /// The five Select flags are independent booleans, and the class does not keep more than
        /// one from being true at once.
        /// </summary>
        public bool SelectLastTen { get; set; }
        public bool SelectLastMonth { get; set; }
        public bool SelectLastQuarter { get; set; }
        public bool SelectCustom { get; set; }
        public bool SelectToday { get; set; }
    }

    /// <summary>
    /// Adds one free-form column filter, all as strings: the column, the criterion and up to two
    /// values. Nothing here parses or checks them, so an empty or unknown criterion passes through
    /// unchanged.
    /// </summary>
    public class GridColumnFilterModel : BaseGridFilterModel
    {
        public string FilterColumn { get; set; }
        public string FilterCriteria { get; set; }
        public string FilterValue { get; set; }
        public string FilterValue2 { get; set; }
    }
    public class DocumentTypeGridFilterModel : GridColumnFilterModel
    {
        /// <summary>
        /// Nullable, so an unset document type stays null and is distinct from every enum value.
        /// </summary>
        public LanreVex.WebApi.Contracts.Enums.DocTypeEnum? TypeOfDocument { get; set; }
    }
    public class IdentGridFilterModel : GridColumnFilterModel
    {
        public string Ident { get; set; }
    }
    public class CompanyUnitsFilterModel : GridColumnFilterModel
    {
        public int Status { get; set; } //active inactive
    }
    public class WorkPlaceCashFilterModel : GridColumnFilterModel
    {
        public string WorkPlaceId { get; set; }
    }
    public class UsersGridFilterModel : GridColumnFilterModel
    {
        public int Status { get; set; } //active inactive
        public string Granules { get; set; }
    }
    public class SubjectsGridFilterModel : GridColumnFilterModel
    {
        public int Status { get; set; } //active inactive
        public string Type { get; set; }
    }
}

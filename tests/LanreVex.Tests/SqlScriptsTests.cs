using System.Linq;
using LanreVex.WebApiDomain.Resources;
using Xunit;

namespace LanreVex.Tests
{
    public class SqlScriptsTests
    {
        // Every script name that a built caller passes to SqlResourceHelper, directly or through ResourceName.
        private static readonly string[] Names =
        {
            "Accounting.GetDebts", "Accounting.PHeCollExpireTransNew", "Accounting.PHeCollOpenTransNew",
            "Accounting.PHeGLAccountCard", "Accounting.VAccountCard",
            "BankStatements.ImportIsoSepaXml",
            "CaseEvents.CalendarDocumentInsert", "CaseEvents.CalendarDocumentUpdate",
            "CaseEvents.CalendarInsert", "CaseEvents.CalendarUpdate",
            "CashRegister.DeleteCashReg", "CashRegister.DeleteCashRegBPBI",
            "CashRegister.GetCashReportPaymentMethod", "CashRegister.GetCashReportSubject",
            "CashRegister.GetDocuments", "CashRegister.GetInCashReceipts", "CashRegister.GetOutCashReceipts",
            "CashRegister.GetPaymentMethods", "CashRegister.GetTotalLinkedItems",
            "Dashboard.GetDashElements",
            "DocumentType.CopyStatus", "DocumentType.OverlapStatus",
            "Documentation.GetDocumentQidFromInvoice", "Documentation.MapSearchResultToDocumentIdsCommand",
            "ECommerce.GetMnMailBox", "ECommerce.GetPAStoredProc", "ECommerce.GetPoslDog",
            "Employees.AddContact", "Employees.GetAutoIds", "Employees.GetContact",
            "Employees.GetFromLeader", "Employees.GetIdentificationNumberValidState",
            "Employees.GetVATValidState",
            "FixedAsset.GetFixedAssets",
            "Manufacturing.GetReportPermissions", "Manufacturing.GetResourceMaintenance",
            "Manufacturing.GetResourceMaintenanceType", "Manufacturing.GetWOCloseCheckings",
            "Manufacturing.GetWOExItemWork",
            "Move.GetAvailableReceivedBillsConnections", "Move.GetAvailableWholesaleConnections",
            "Move.GetLinkedDocuments",
            "MoveItem.MoveItemCancel",
            "OrderItem.OrderItemCancel",
            "Orders.DeleteOrderConnections", "Orders.OrderDepartmentDeletePermission",
            "Orders.OrderWarehouseDeletePermission",
            "PayOrders.CheckDocType", "PayOrders.CreatePayOrderFromMove", "PayOrders.GetDebitors",
            "PayOrders.GetMoveAmount", "PayOrders.GetOurAccounts", "PayOrders.GetXml",
            "PayOrders.GetXmlFileName",
            "Products.CopyOnlyNewPartList", "Products.CopyPartList", "Products.GetSetSubjPriceItemExtToday",
            "ReceivedBills.GetMoveStatus", "ReceivedBills.GetMoveTransItems",
            "ReceivedBills.MoveIssuedPosting", "ReceivedBills.MovePosting",
            "SerialNumbers.FreeSerialNumbersIssue", "SerialNumbers.UpdateMoveSerialNumbers",
            "SerialNumbers.UpdateOrderSerialNumbers",
            "SetItem.SetItemSerialNumbersStock",
            "Settings.GetAutoLogoffValue", "Settings.SetAutoLogoffValue",
            "THE_MoveItem.GetMoveItemWithExcise", "THE_MoveItem.GetMoveItemsWithExcise",
            "TimeAttendance.Calendar202Edited", "TimeAttendance.CalendarInsert200",
            "TimeAttendance.CalendarInsert201", "TimeAttendance.CalendarUpdate200",
            "TimeAttendance.CalendarUpdate201", "TimeAttendance.CheckCalendarEntryType",
            "TimeAttendance.DeleteAbsence", "TimeAttendance.GetCalendarConflictsTempTable",
            "TimeAttendance.GetCalendarEntryType", "TimeAttendance.GetCalendarEntryTypeFiltered",
            "TimeAttendance.GetCalendarEntryTypeKLookup", "TimeAttendance.GetCalendarLeaderApproves",
            "TimeAttendance.GetHolidays", "TimeAttendance.GetLeadersFromLastActiveJob",
            "TimeAttendance.GetOpenRecordsForAttendances", "TimeAttendance.GetPersonCalendarTotal",
            "TimeAttendance.GetPlannedWorkHours", "TimeAttendance.GetTimeRecords",
            "TimeAttendance.GetTpaTimeRecords", "TimeAttendance.GetUsedVacation",
            "TimeAttendance.GetVacation", "TimeAttendance.GetWorkHoursByDate",
            "TimeAttendance.GetWorkHoursM",
            "TravelOrders.CheckHasAnyTravelOrderPayoutLink", "TravelOrders.CheckIfVehicleInUse",
            "TravelOrders.CheckIsCashFlow", "TravelOrders.CheckIsConfirmed", "TravelOrders.CheckIsPayOrder",
            "TravelOrders.CheckIsPosted", "TravelOrders.CheckMaxDailyAllow", "TravelOrders.CostDailyAllow",
            "TravelOrders.DailyAllowAmount", "TravelOrders.DailyAllowInsert",
            "TravelOrders.DailyAllowUpdate", "TravelOrders.GetCachReg",
            "TravelOrders.GetCashRegisterItemsForTravelOrder", "TravelOrders.GetCashRegistersForTravelOrder",
            "TravelOrders.GetCostTypesByDocType", "TravelOrders.GetDomesticPayOrdersForTravelOrder",
            "TravelOrders.GetFromLeader", "TravelOrders.GetGoogleApiKey",
            "TravelOrders.GetPaymentOrdersForTravelOrder", "TravelOrders.GetPaymentOrdersForTravelOrderVI",
            "TravelOrders.GetPriceKmFactor", "TravelOrders.GetTicketCosts",
            "TravelOrders.GetTravelOrderCashRegisterDistributionItems",
            "TravelOrders.GetTravelOrderStatuses", "TravelOrders.ReportOtherCosts",
            "TravelOrders.ReportOvernightCosts", "TravelOrders.ReportTransportCosts",
            "TravelOrders.SearchFxRate", "TravelOrders.TransferFilter",
            "Vacation.VacaCalcPartialPrepare",
            "_Shared.GetAcKeysView", "_Shared.GetNewAcKey", "_Shared.SetGoogleApiKey",
        };

        [Fact]
        public void EveryScriptThatACallerReadsIsShipped()
        {
            var missing = Names.Where(n =>
            {
                try { return string.IsNullOrWhiteSpace(SqlResourceHelper.GetResourceContent(n)); }
                catch (System.ArgumentNullException) { return true; }
            }).ToList();
            Assert.Empty(missing);
        }
    }
}

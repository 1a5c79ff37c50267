/*
 * Numbers every entry of the main navigation menu, grouped by section, with values running without
 * gaps from 0 through 89. Section headers such as Wholesale or Reports sit just before their
 * pages. Members given no explicit value take the value before them plus one.
 */
namespace LanreVex.BackOffice.Enums
{
    public enum MainNavigationItemId
    {
        /// <summary>
        /// None is zero, the value an unset field of this enum holds.
        /// </summary>
        None = 0,
        Root = 1,
        Dashboard = 2,

        CashRegister = 3,
        CashRegisterIndex = 4,
        CashRegisterIssuedBillsSum = 5,
        CashRegisterReceivedCashDocuments = 6,

        Wholesale = 7,
        WholesaleCreate = 8,
        /// <summary>
        /// Implicit values: WholesaleIndex is 9, then 10 and 11 for the two advance payment
        /// entries, which meets Transfer at the explicit 12.
        /// </summary>
        WholesaleIndex,
        AdvancePaymentCreateReceivingAdvancePayment,
        WholesaleReceivedAdvancePayments,

        Transfer = 12,
        /// <summary>
        /// TransferCreate is 13 and TransferIndex 14; adding a member here would push TransferIndex
        /// onto Inventory's explicit 15 and duplicate it.
        /// </summary>
        TransferCreate,
        TransferIndex,

        Inventory = 15,
        InventoryCreate,
        InventoryIndex,

        PriceChange = 18,
        PriceChangeCreate,
        PriceChangeIndex,

        Money = 21,
        /// <summary>
        /// PayOrdersIndex, CashTransactionsIndex and ImportBankStatementsIndex take 22, 23 and 24.
        /// </summary>
        PayOrdersIndex,
        CashTransactionsIndex,
        ImportBankStatementsIndex,

        InventoryFixedAssetsCreate = 25,
        /// <summary>
        /// InventoryFixedAssets takes 26, one above the explicit 25.
        /// </summary>
        InventoryFixedAssets,

        HumanResources = 27,
        EmployeesIndex = 28,
        EmployeeIndex = 29,
        TimeRecordsIndex = 30,
        EvaluationIndex = 31,

        TravelOrders = 32,
        TravelOrdersCreate = 33,
        TravelOrdersIndex = 34,

        VehiclesIndex = 35,
        LocationIndex = 36,
        EducationIndex = 37,

        Reports = 38,

        ReportsStock = 39,

        ReportsIssuedInvoicesPrint = 40,
        ReportsPackaging = 41,

        OutstandingItemsIndex = 42,
        DebtStructuresIndex = 43,
        AccountCardIndex = 44,

        ReportsBalances = 45,

        MasterData = 46,
        SubjectsIndex = 47,
        ProductsIndex = 48,
        ProductClassificationsIndex = 49,
        ProductTypesIndex = 50,
        MeasurementUnitsIndex = 51,
        TaxesIndex = 52,
        PaymentTypesIndex = 53,
        DocumentTextIndex = 54,
        PostIndex = 55,
        DeliveryTypeIndex = 56,
        JobsIndex = 57,
        FixedAssetsIndex = 58,

        SettingsIndex = 59,
        Settings = 60,
        CompanyUnitsIndex = 61,
        DocumentTypeIndex = 62,
        CalendarEntryTypeGroups = 63,
        UsersIndex = 64,

        DocumentsTasks = 65,
        DocumentsIndex = 66,
        TasksIndex = 67,
        MaterialBusiness = 68,

        ReceivedBillsCreate = 69,
        ReceivedBillsIndex = 70,
        AdvancePaymentCreateIssuedAdvancePayment = 71,
        ReceivedBillsIssuedAdvancePayments = 72,

        OrdersTop = 73,
        OrderCreateBuyerOrder = 74,
        OrderCreateBuyerOrderCalendar = 75,
        OrderBuyerOrdersReport = 76,
        OrderCreateSupplierOrder = 77,
        OrderSupplierOrdersReport = 78,

        ManufacturingProduction = 79,
        ManufacturingServices = 80,

        Templates = 81,

        TimeRecordsSettings = 82,
        SetWorkHours = 83,
        SetCalendarEntryTypes = 84,
        SetsHumanResources = 85,
        SetDailyWages = 86,

        AccountingStatementTop = 87,
        PaymentTransactions = 88,
        /// <summary>
        /// Highest value, 89; a new entry after it needs 90 to keep the run gap-free.
        /// </summary>
        OrderCreateBuyerOrder2 = 89
    }
}

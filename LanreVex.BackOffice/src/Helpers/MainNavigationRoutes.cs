namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Controller names of the menu entries (the controller class name without "Controller").
    /// </summary>
    public static class Controllers
    {
        public const string Employees = "Employees";
        public const string TimeRecords = "TimeRecords";
        public const string Evaluation = "Evaluation";
        public const string TravelOrderAllData = "TravelOrderAllData";
        public const string TravelOrders = "TravelOrders";
        public const string Education = "Education";
        public const string Task = "Task";
        public const string Jobs = "Jobs";
        public const string Reports = "Reports";
    }

    /// <summary>
    /// Action names of the menu entries, by controller.
    /// </summary>
    public static class Actions
    {
        public static class Employees { public const string INDEX = "Index"; public const string EDIT = "Edit"; }
        public static class TimeRecords { public const string INDEX = "Index"; }
        public static class Evaluation { public const string INDEX = "Index"; }
        public static class TravelOrderAllData { public const string CREATE = "Create"; }
        public static class TravelOrders { public const string INDEX = "Index"; }
        public static class Education { public const string INDEX = "Index"; }
        public static class Task { public const string INDEX = "Index"; }
        public static class Jobs { public const string INDEX = "Index"; }
        public static class Reports { public const string STOCKS = "Stock"; public const string ISSUED_INVOICE_PRINT = "IssuedInvoicesPrint"; public const string PACKAGING = "Packaging"; }
    }
}

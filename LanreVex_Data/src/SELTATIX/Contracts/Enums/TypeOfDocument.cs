/*
 * Defines TypeOfDocument, an enum with explicit numbers 0 through 24, and WorkflowIdentify, a
 * static class of string constants holding fixed GUID-formatted identifiers, grouped by comments
 * and suffixed RS, HR or SI.
 */
namespace SELTATIX.Contracts.Enums
{
    /// <summary>
    /// Every member has an explicit value, so the stored number does not depend on declaration
    /// order; a new member needs a number not yet used, e.g. 25.
    /// </summary>
    public enum TypeOfDocument
    {
        POS = 0,
        Wholesale = 1,
        ReceivedBills = 2,
        IssuedAdvancePayment = 3,
        ReceivingAdvancePayment = 4,
        BuyerOrder = 5,
        SupplierOrder = 6,
        Documents = 7,
        Orders = 8,
        Goods = 9,
        Transfer = 10,
        PriceChange = 11,
        Inventory = 12,
        WorkOrder = 13,
        TravelOrder = 14,
        Plan = 15,
        Customs = 16,
        Excise = 17,
        Money = 18,
        Wage = 19,
        PayOrder = 20,
        CashTransaction = 21,
        Issue = 22,
        Receive = 23,
        Archive = 24
    }

        /// <summary>
        /// These are const strings, so their values are copied into calling assemblies at compile
        /// time; changing one requires recompiling every consumer. They are uppercase, while
        /// Guid.ToString() produces lowercase, so comparing against a Guid's text needs a
        /// case-insensitive comparison.
        /// </summary>
        public static class WorkflowIdentify{

        //Electronic invoice
            public const string MERSendRS = "7038E970-30B5-4525-9F8A-58C92B52196A";
            public const string SendEInvoiceRS = "6F644F5E-6FD0-447A-8FD5-A12AA79DDADE";
            public const string MERCheckSendStatusRS = "5B7B50D0-E23C-4D6E-BF63-4B3729BFB860";
            public const string CheckSendStatusEInvoiceRS = "F62A3A5F-8850-47B0-BDEF-A74B48180537";
            public const string MERReceiveRS = "97227F81-7060-4FDA-9997-9E51E202A3C8";

            public const string ReceiveInvoiceRS = "09CE67F4-E76D-489A-8992-1270604EC7EF";
            public const string InvoiceRejectionRS = "EE08F9C3-521B-4513-AB28-29F37D422E12";
            public const string InvoiceApprovalRS = "CDDC0E83-C590-4C1F-BD71-B22C242F8D10";
            public const string SendingEInvoiceIndividualRecordsRS = "6EF9467D-CEF9-4934-8EA3-54DA9C9F9922";
            public const string CheckInputStatusEInvoiceRS = "2C650EAB-3855-4DF9-B46A-74AEBB62F30B";

           //HR

        public const string MERSendHR = "B0560959-8356-4A17-9ADD-83556B804C63";
        public const string SendEInvoiceHR = "5D3BA5B8-03CF-4A26-B32A-A45F9CFA6718";
        public const string MERReceiveHR = "8440488C-E7A4-4A0B-8D4B-AF7B5B2B60CE";
        public const string FinaSendHR = "C510B0A9-E29C-49C4-AAC5-C1566DEED1A2";
        public const string FinaReceiveHR = "013B1FCF-691A-4B07-84DD-4B37522C9313";

        //Porezna uprava RS
        public const string SendBizBoxSI = "69F83FA7-0D75-48BB-82ED-BC5CA3063768";
        public const string ReceiveBizBoxSI = "D7248CDD-F45F-41C1-98AE-D30664BB3743";
    }
}

/*
 * Runs fixed SQL reports over bills, bill items, cash-register journals and received documents
 * through an Entity Framework context whose model comes from embedded metadata. Most reports have
 * a list method that builds a full SELECT inline, gets named SqlParameters from its private
 * Set...Parameters helper, lets PagingAndSorting add ORDER BY and ROW_NUMBER paging, and runs the
 * text through Database.SqlQuery. A matching count method, plus sum methods for the summary and
 * cash reports, wraps a FROM/WHERE constant in countSQL or SumSQL and reuses the same helper, so
 * an inline SELECT and its constant have to be changed together. Parameter lists are created per
 * call because PagingAndSorting appends to the list it receives.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Both constructors hand the base class a connection description. The report methods below run
    /// hand-written SQL through Database.SqlQuery, which fills result objects by matching column
    /// aliases such as InvoiceRef or Amount to property names. An alias change therefore has to
    /// follow the property name of the result type.
    /// </summary>
    public class BusinessEntityContext : DbContext
    {
        /// <summary>
        /// Wraps a select list and its FROM/WHERE/GROUP BY text as a derived table and counts its
        /// rows. For grouped reports this counts groups, not source rows.
        /// </summary>
        private const string countSQL = "SELECT COUNT(*) FROM(SELECT {0} {1}) as cntTable";
        /// <summary>
        /// The inner select list must produce a column aliased Amount, because the outer SUM reads
        /// that name.
        /// </summary>
        private const string SumSQL = "SELECT SUM(Amount) FROM(SELECT {0} {1}) as cntTable";
        /// <summary>
        /// Aggregates per category group. Quantity sums item quantities, ValueWithoutTax sums
        /// quantity times unit price, and ValueWithTax sums the stored item totals. Example: items
        /// of 3 at 4.00 and 1 at 10.00 in one category give Quantity 4 and ValueWithoutTax 22.00.
        /// CategoryName goes through max because the grouping is by id, and a plain non-grouped
        /// column is not allowed in the select list.
        /// </summary>
        private const string issuedBillsByCategoryColumnsSQL = "SELECT max(sc.name) as CategoryName, sum(mi.quantity) as Quantity, sum(mi.quantity*mi.price) as ValueWithoutTax, sum(mi.total_price_with_tax) as ValueWithTax";
        private const string issuedBillsByCategoryFilterSQL = " FROM tRA_Move m" +
                                                " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                                " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                                " join tra_setitem si on si.product_id=mi.product_id" +
                                                " JOIN tRA_SetItemCateg sc on sc.product_category_id=si.product_category_id" +
                                                " where m.invoice_type = 'I' AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                                " and d.site_id = @parSiteId" +
                                                " and m.invoice_uts >= @parDateFrom" +
                                                " and m.invoice_uts <= @parDateTill" +
                                                " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                                " and (@parCategoryId is null or sc.product_category_id = @parCategoryId)" +
                                                " group by sc.product_category_id";

        /// <summary>
        /// Group name compared against tRA_UserGroup.group_name in the cashier queries. It is
        /// joined into the SQL text as a quoted literal, so it must not contain a single quote.
        /// </summary>
        private const string GROUP_REGISTER = "REGISTER";

        /// <summary>
        /// Accepts one or more comma-separated identifiers made of word characters, dots and square
        /// brackets, such as "m.invoice_ref" or "[User], Amount". Spaces, quotes, parentheses and
        /// other SQL text do not match.
        /// </summary>
        private const string SortColumnPattern = @"^\s*[\w\.\[\]]+(\s*,\s*[\w\.\[\]]+)*\s*$";

        /// <summary>
        /// With the LEFT JOIN below, a cashier with no matching bills still gets a row. For that
        /// row, count(m.invoice_id) skips the NULL invoice id and yields 0, while both sums yield
        /// NULL. Quantity here counts bills, not item quantities. The CAST fixes the sums to
        /// decimal(20,6), which keeps six decimal places.
        /// </summary>
        private const string issuedBillsByCashiersColumnsSQL = "SELECT max(ca.display_name) as CashierName, count(m.invoice_id) as Quantity, CAST(sum(m.total_amount) AS decimal(20,6)) as ValueWithoutTax, CAST(sum(m.total_amount_with_tax) AS decimal(20,6)) as ValueWithTax";
        /// <summary>
        /// The bill conditions sit in the ON clause rather than in WHERE, which keeps cashiers
        /// without bills; moving them to WHERE would drop those rows. WHERE keeps only users whose
        /// group list contains the group_id named GROUP_REGISTER. If no group has that name, the
        /// scalar subquery is NULL, the comparison is never true, and no rows come back. If the
        /// name occurs more than once, the subquery returns several values and SQL Server rejects
        /// the statement.
        /// </summary>
        private const string issuedBillsByCashiersFilterSQL = " FROM tRA_SetUser ca " +
                                                " LEFT JOIN tRA_Move m on m.user_id=ca.user_id" +
                                                " AND m.invoice_type = 'I'" + 
                                                " AND m.invoice_type <> 'Z'" + 
                                                "and m.invoice_uts >= @parDateFrom" +
                                                " and m.invoice_uts <= @parDateTill" +
                                                " AND m.device_id = ANY (SELECT anDevice_id FROM tRA_SetDocType d where d.acType = 'M' and (@parAcDocType is null or d.acDocType = @parAcDocType))" +
                                                " where (@parCashierId is null or ca.user_id = @parCashierId)" +
                                                 " AND (SELECT group_id from tRA_UserGroup WHERE group_name = '" + GROUP_REGISTER + "') = ANY (SELECT group_id FROM tRA_SetUserGroup WHERE user_id = ca.user_id)" +
                                                " group by ca.user_id";
        
        /// <summary>
        /// Grouped by product id, so ProductName and Taxes come from max. If an item was stored
        /// under different names or tax factors within the range, the largest value is shown.
        /// Quantity and ValueWithTax add up across all matching bills.
        /// </summary>
        private const string issuedBillsByItemsColumnsSQL = "SELECT max(mi.product_name) as ProductName, sum(mi.quantity) as Quantity, max(mi.tax_factor) as Taxes, sum(mi.total_price_with_tax) as ValueWithTax";
        /// <summary>
        /// Filter for the per-product count. It applies the invoice_type, acType, site, inclusive
        /// date range and optional document-type tests used by the other issued-bill filters, plus
        /// an optional product id. The GROUP BY makes each derived-table row one product, which is
        /// what countSQL then counts.
        /// </summary>
        private const string issuedBillsByItemsFilterSQL = " FROM tRA_Move m" +
                                                " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                                " LEFT JOIN tRA_SetSubj ss on ss.partner_id=m.partner_id " +
                                                " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                                " where m.invoice_type = 'I' AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                                " and d.site_id = @parSiteId" +
                                                " and m.invoice_uts >= @parDateFrom" +
                                                " and m.invoice_uts <= @parDateTill" +
                                                " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                                " and (@parProductId is null or mi.product_id = @parProductId)" +
                                                " group by mi.product_id";

        /// <summary>
        /// Select list with one bill item per row. IsInPdv is returned as BIT, so 'Y' gives 1 and
        /// any other value, NULL included, gives 0. ValueWithoutTax is computed from quantity and
        /// price, for example 2.5 times 4.00 gives 10.00. ValueWithTax is read from the stored item
        /// total rather than computed.
        /// </summary>
        private const string issuedBillsDetailedColumnsSQL = "SELECT m.invoice_ref as  InvoiceRef"
                    + ",d.acdoctype as AcDocType" +
                    ",m.invoice_uts as IssuedDate" +
                    ",ss.name as PartnerName" +
                    ",ss.is_vat as IsPartnerVAT" +
                    ",ss.oib as PartnerVAT" +
                    ",ch.display_name as Cashier" +
                    ",mi.product_name as ProductName" +
                    ",mi.quantity as Quantity" +
                    ",mi.price as Price" +
                    ",mi.price_with_tax as PriceWithTax" +
                    ",mi.quantity*mi.price as ValueWithoutTax" +
                    ",mi.total_price_with_tax as ValueWithTax" +
                    ",mi.tax_factor as TaxFactor" +
                    ",CONVERT (BIT, CASE WHEN m.is_in_pdv = 'Y' THEN 1 ELSE 0 END) as IsInPdv" +
                    ",mi.acNote as ItemNote" +
                    ",m.note as Note";
        /// <summary>
        /// Filter for the detailed count. It has no GROUP BY, so the derived table in countSQL
        /// holds one row per bill item. The partner and cashier left joins never remove rows. The
        /// inner joins to tRA_Moveitem and tRA_SetItem drop bills without items and items whose
        /// product row is absent.
        /// </summary>
        private const string issuedBillsDetailedFilterSQL = " FROM tRA_Move m " +
                                                "JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                                " LEFT JOIN tRA_SetSubj ss on ss.partner_id=m.partner_id" +
                                                " LEFT JOIN tRA_SetUser ch on m.user_id = ch.user_id" +
                                                " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                                " JOIN tRA_SetItem p on mi.product_id = p.product_id " +
                                                " where m.invoice_type = 'I' AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                                " and d.site_id = @parSiteId" +
                                                " and m.invoice_uts >= @parDateFrom" +
                                                " and m.invoice_uts <= @parDateTill" +
                                                " and (@parPartnerId is null or m.partner_id = @parPartnerId)" +
                                                " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                                " and (@parProductId is null or mi.product_id = @parProductId)";
        
        /// <summary>
        /// One row per bill. IssuedDate is cast to datetime, so a finer stored time is rounded to
        /// datetime precision. Fiscalized is the integer 1 when jir_code is present and 0
        /// otherwise, using the same test as the fiscalized filter below.
        /// </summary>
        private const string issuedBillsSummaryColumnsSQL = "SELECT m.invoice_id as InvoiceId" +
                                                ",m.invoice_ref as InvoiceRef" +
                                                ",d.acdoctype as AcDocType" +
                                                ",cast(m.invoice_uts as datetime) as IssuedDate" +
                                                ",ss.Name as PartnerName" +
                                                ",ss.is_vat as IsPartnerVAT" +
                                                ",ss.oib as PartnerVAT" +
                                                ",m.total_amount as TotalAmount" +
                                                ",m.total_tax as TotalTax" +
                                                ",m.total_amount_with_tax as TotalAmountWithTax" +
                                                ",case when m.jir_code is not null then 1 else 0 end as Fiscalized" ;
        private const string issuedBillsSummaryFilterSQL = " FROM tRA_Move m " +
                                                "JOIN tRA_SetDocType d on m.device_id = d.anDevice_id " +
                                                "LEFT JOIN tRA_SetSubj ss on ss.partner_id = m.partner_id " +
                                                "WHERE m.invoice_type = 'I' " +
                                                "AND d.acType = 'M' and m.invoice_type <> 'Z' " +
                                                "and d.site_id = @parSiteId " +
                                                "and m.invoice_uts >= @parDateFrom " +
                                                "and m.invoice_uts <= @parDateTill " +
                                                "and (@parPartnerId is null or m.partner_id = @parPartnerId) " +
                                                "and (@parAcDocType is null or d.acDocType = @parAcDocType) " +
                                                "and ((@parShowFiscalizedBills is null) or (@parShowFiscalizedBills = 1 and m.jir_code is not null) or (@parShowFiscalizedBills = 0 and m.jir_code is null))";

        /// <summary>
        /// Select list for the cash report, with one row per journal, document type and payment
        /// type. Columns outside the GROUP BY are read through max, so PaymentName is one of the
        /// stored names for that payment type. Date and CashregClose both carry the largest end_uts
        /// of the journal.
        /// </summary>
        private const string receivedCashDocumentsColumnsSQL = "SELECT  max(mc.payment_type_name) as PaymentName" +
                                                               ", cr.acdoctype as AcDocType" +
                                                               ", sum(mc.amount - ISNULL(mc.return_amount, 0)) as Amount" +
                                                               ", m.journal_id as JournalId" +
                                                               ", cr.anJournalNum as JournalNum" +
                                                               ", max(cr.start_uts) as CashregOpen" +
                                                               ", max(cr.end_uts) as CashregClose" +
                                                               ", max(cr.end_uts) as Date" +
                                                               ", max(cr.shift) as Shift";
        /// <summary>
        /// The date range is tested on cr.end_uts of the register row, not on the bill date. A bill
        /// therefore falls in the range when its journal's register row does. Site and document
        /// type also come from tra_cashreg. Because the grouping is by journal and payment type,
        /// countSQL over this text counts those groups rather than individual payments.
        /// </summary>
        private const string receivedCashDocumentsFiltersSQL = " FROM tra_movecash mc" +
                                                                " JOIN tra_move m ON mc.invoice_id=m.invoice_id" +
                                                                " JOIN tra_cashreg cr ON cr.journal_id=m.journal_id" +
                                                                " where cr.site_id = @parSiteId" +
                                                                " and cr.end_uts >= @parDateFrom" +
                                                                " and cr.end_uts <= @parDateTill" +
                                                                " and (@parAcDocType is null or cr.acDocType = @parAcDocType)" +
                                                                " and (@parPaymentId is null or mc.payment_type_id = @parPaymentId)" +
                                                                " GROUP BY cr.acdoctype,m.journal_id,cr.anJournalNum, mc.payment_type_id";


        private const string receivedCashDocumentsSingleSQL = " FROM tra_movecash mc" +
                                                                " JOIN tra_move m ON mc.invoice_id=m.invoice_id" +
                                                                " JOIN tra_cashreg cr ON cr.journal_id=m.journal_id" +
                                                                " where cr.journal_id = @journalId"       +
                                                                " GROUP BY cr.acdoctype,m.journal_id,cr.anJournalNum, mc.payment_type_id";

        /// <summary>
        /// Select list for received-document items. TaxValue takes the ELSE branch for every
        /// is_in_pdv value other than 'N', NULL included, because NULL = 'N' is not true. The tax
        /// factor is converted to REAL before the division, so the arithmetic is floating point and
        /// is then rounded to 2 places. A NULL tax_factor makes TaxValue NULL.
        /// </summary>
        private const string receivedDocumentsDetailedColumnsSQL = "SELECT m.invoice_ref as  InvoiceRef" +
                                                                    ",d.acdoctype as AcDocType" +
                                                                    ",m.invoice_uts as IssuedDate" +
                                                                    ",ss.name as PartnerName" +
                                                                    ",mi.product_name as ProductName" +
                                                                    ",mi.quantity as Quantity" +
                                                                    ",mi.price as Price" +
                                                                    ",mi.price_with_tax as PriceWithTax" +
                                                                    ",mi.quantity*mi.price as ValueWithoutTax" +
                                                                    ",mi.total_price_with_tax as ValueWithTax" +
                                                                    ",mi.tax_factor as TaxFactor" +
                                                                    ",CASE WHEN m.is_in_pdv = 'N' THEN 0 ELSE" +
                                                                    " round(mi.total_price_with_tax - (mi.price_with_tax / (1 + convert(REAL, mi.tax_factor)) * quantity)," +
                                                                    " 2) END" +
                                                                    " AS TaxValue "+
                                                                    ",m.note as Note" +
                                                                    ",m.delivery_uts as NoteDate";
        /// <summary>
        /// Filter for received-document items. It keeps invoice_type 'U' with acType 'P', tests the
        /// site and an inclusive date range, and applies optional partner, document-type and
        /// product tests. Without a GROUP BY, countSQL over it counts item rows.
        /// </summary>
        private const string receivedDocumentsDetailedFilterSQL = " FROM tRA_Move m" +
                                                                    " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                                                    " LEFT JOIN tRA_SetSubj ss on ss.partner_id=m.partner_id" +
                                                                    " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                                                    " JOIN tRA_SetItem p on mi.product_id = p.product_id " +
                                                                    " where m.invoice_type = 'U' AND d.acType = 'P' and m.invoice_type <> 'Z'" +
                                                                    " and d.site_id = @parSiteId" +
                                                                    " and m.invoice_uts >= @parDateFrom" +
                                                                    " and m.invoice_uts <= @parDateTill" +
                                                                    " and (@parPartnerId is null or m.partner_id = @parPartnerId)" +
                                                                    " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                                                    " and (@parProductId is null or mi.product_id = @parProductId)";

        /// <summary>
        /// User is bracketed because USER is a reserved word in T-SQL, and SortColumnPattern
        /// accepts square brackets so a caller can sort by [User]. Discount turns the stored factor
        /// into a percentage and gives 0 when no factor is set. ExchangePackageId is NULL for
        /// documents without an exchange-package link.
        /// </summary>
        private const string receivedDocumentsColumnsSQL = "SELECT m.invoice_ref as InvoiceRef" +
                                                                    ",d.acdoctype as AcDocType" +
                                                                    ",m.invoice_uts as IssuedDate" +
                                                                    ",ss.Name as PartnerName" +
                                                                    ",u.display_name as [User]" +
                                                                    ",m.total_amount as TotalAmount" +
                                                                    ",m.total_tax as TotalTax" +
                                                                    ",m.total_amount_with_tax as TotalAmountWithTax" +
                                                                    ",CASE WHEN m.discount_factor IS NOT NULL THEN m.discount_factor*100 ELSE 0 END as Discount " +
                                                                    ",epm.exchange_package_id as ExchangePackageId";
        /// <summary>
        /// The LEFT JOIN to tRA_LinkExchangePackageMove yields one row per linked package. A
        /// document linked to two packages appears twice and is counted twice, while one with no
        /// link appears once with a NULL id. The inner join to tRA_SetUser removes documents whose
        /// user_id has no user row.
        /// </summary>
        private const string receivedDocumentsFiltersSQL = " FROM tRA_Move m" +
                                                                    " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                                                    " JOIN tRA_SetUser u on u.user_id=m.user_id" +
                                                                    " LEFT JOIN tRA_SetSubj ss on ss.partner_id = m.partner_id" +
                                                                    " LEFT JOIN tRA_LinkExchangePackageMove epm on m.invoice_id = epm.invoice_id" +
                                                                    " where m.invoice_type = 'U' AND d.acType = 'P' and d.site_id = @parSiteId" +
                                                                    " and m.invoice_uts >= @parDateFrom" +
                                                                    " and m.invoice_uts <= @parDateTill" +
                                                                    " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                                                    " and (@parUserId is null or m.user_id = @parUserId)" +
                                                                    " and (@parPartnerId is null or m.partner_id = @parPartnerId)";

        /// <summary>
        /// The "name=" form makes Entity Framework look up the connection string named
        /// BusinessEntityContext in the application configuration. Without such an entry the
        /// context cannot connect.
        /// </summary>
        public BusinessEntityContext()
            : base("name=BusinessEntityContext")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The model comes from the csdl/ssdl/msl metadata resources, so code-first model
            // building is rejected here.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// These DbSet properties expose the mapped tables. The report methods in this class do not
        /// read them; they go through Database.SqlQuery instead.
        /// </summary>
        public virtual DbSet<tRA_Move> tRA_Move { get; set; }
        public virtual DbSet<tRA_CashReg> tRA_CashReg { get; set; }
        public virtual DbSet<tRA_CompanyUnit> tRA_CompanyUnit { get; set; }
        public virtual DbSet<tRA_ComPicture> tRA_ComPicture { get; set; }
        public virtual DbSet<tRA_ComPrintText> tRA_ComPrintText { get; set; }
        public virtual DbSet<tRA_ComSite> tRA_ComSite { get; set; }
        public virtual DbSet<tRA_MoveCash> tRA_MoveCash { get; set; }
        public virtual DbSet<tRA_MoveCopy> tRA_MoveCopy { get; set; }
        public virtual DbSet<tRA_MoveItem> tRA_MoveItem { get; set; }
        public virtual DbSet<tRA_MoveTax> tRA_MoveTax { get; set; }
        public virtual DbSet<tRA_MoveUndo> tRA_MoveUndo { get; set; }
        public virtual DbSet<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
        public virtual DbSet<tRA_RefPosDeviceType> tRA_RefPosDeviceType { get; set; }
        public virtual DbSet<tRA_SetCountry> tRA_SetCountry { get; set; }
        public virtual DbSet<tRA_SetCurrency> tRA_SetCurrency { get; set; }
        public virtual DbSet<tRA_SetDocType> tRA_SetDocType { get; set; }
        public virtual DbSet<tRA_SetItemType> tRA_SetItemType { get; set; }
        public virtual DbSet<tRA_SetPayMet> tRA_SetPayMet { get; set; }
        public virtual DbSet<tRA_SetPostCode> tRA_SetPostCode { get; set; }
        public virtual DbSet<tRA_SetProdSt> tRA_SetProdSt { get; set; }
        public virtual DbSet<tRA_SetSubj> tRA_SetSubj { get; set; }
        public virtual DbSet<tRA_SetTax> tRA_SetTax { get; set; }
        public virtual DbSet<tRA_SetTaxGroup> tRA_SetTaxGroup { get; set; }
        public virtual DbSet<tRA_SetUM> tRA_SetUM { get; set; }
        public virtual DbSet<tRA_SetUser> tRA_SetUser { get; set; }
        public virtual DbSet<tRA_Stock> tRA_Stock { get; set; }
        public virtual DbSet<tRA_SecPermission> tRA_SecPermission { get; set; }
        public virtual DbSet<tRA_UserGroup> tRA_UserGroup { get; set; }
        public virtual DbSet<tRA_SetItemCateg> tRA_SetItemCateg { get; set; }
        public virtual DbSet<tRA_LinkMoveItemOrderItem> tRA_LinkMoveItemOrderItem { get; set; }
        public virtual DbSet<tRA_Order> tRA_Order { get; set; }
        public virtual DbSet<tRA_OrderItem> tRA_OrderItem { get; set; }
        public virtual DbSet<tRA_ComConfiguration> tRA_ComConfiguration { get; set; }
        public virtual DbSet<tRA_SetDeviceItem> tRA_SetDeviceItem { get; set; }
        public virtual DbSet<tRA_SetSubjUser> tRA_SetSubjUser { get; set; }
        public virtual DbSet<tRA_LogApiMessageResend> tRA_LogApiMessageResend { get; set; }
        public virtual DbSet<tRA_SetItem> tRA_SetItem { get; set; }
        public virtual DbSet<tRA_SetDeviceItemCateg> tRA_SetDeviceItemCateg { get; set; }
        public virtual DbSet<tRA_SetRSTaxType> tRA_SetRSTaxType { get; set; }
        public virtual DbSet<tRA_RSMoveData> tRA_RSMoveData { get; set; }
        public virtual DbSet<tRA_SetRSItemData> tRA_SetRSItemData { get; set; }
        public virtual DbSet<tRA_MoveVetInsurance> tRA_MoveVetInsurance { get; set; }
        public virtual DbSet<tRA_LogFiskal> tRA_LogFiskal { get; set; }
        public virtual DbSet<tRA_Inventory> tRA_Inventory { get; set; }
        public virtual DbSet<tRA_InventoryItem> tRA_InventoryItem { get; set; }
        public virtual DbSet<tRA_MoveSubject> tRA_MoveSubject { get; set; }
        public virtual DbSet<tRA_ExchangePackage> tRA_ExchangePackage { get; set; }
        public virtual DbSet<tRA_ExchangeStreams> tRA_ExchangeStreams { get; set; }
        public virtual DbSet<tRA_SyncTaxMapping> tRA_SyncTaxMapping { get; set; }
        public virtual DbSet<tRA_LogPartnerData> tRA_LogPartnerData { get; set; }
        public virtual DbSet<tRA_SetPackWT> tRA_SetPackWT { get; set; }
        public virtual DbSet<tRA_SetPack> tRA_SetPack { get; set; }
        public virtual DbSet<tRA_SetAssPack> tRA_SetAssPack { get; set; }


        /// <summary>
        /// Takes a plain provider connection string and wraps it into an Entity Framework
        /// connection string.
        /// </summary>
        public BusinessEntityContext(string connectionString) :
            base(_transform(connectionString))
        {
        }

        /// <summary>
        /// Metodu koja pretvara standardni connection string u EF connection string.
        /// </summary>
        /// <param name="connectionString">Standardni connection string.</param>
        /// <returns>EF connection string.</returns>
        private static string _transform(string connectionString)
        {
            // EntityConnectionStringBuilder combines three parts into one Entity Framework
            // connection string: the ADO.NET provider name, the provider's own connection string
            // and the metadata resource paths.
            var eSB = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();

            // The report methods build SqlClient SqlParameter objects, so the provider set here
            // has to be SqlClient.
            eSB.Provider             = "System.Data.SqlClient";
            // The caller's plain string is stored unchanged as the inner provider part, and
            // server, database and credentials all come from it.
            eSB.ProviderConnectionString = connectionString;
            // The metadata resource names must match the embedded model resources, otherwise the
            // context fails when it is first used.
            eSB.Metadata = "res://*/BusinessEntities.BusinessEntityContext.csdl|" + "res://*/BusinessEntities.BusinessEntityContext.ssdl|" + "res://*/BusinessEntities.BusinessEntityContext.msl";

            // ToString renders the provider, provider connection string and metadata as a single
            // keyword=value string, which the constructor passes to the DbContext base.
            return eSB.ToString();
        }

        private void PagingAndSorting(ref string query, ICollection<SqlParameter> parameters, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // Starts as a single space so that adding it to the query keeps a separator even when
            // no ORDER BY follows.
            string orderByString = " ";

            // The sort column is appended to the SQL text, not bound as a parameter, so it is used
            // only when it matches SortColumnPattern. If it is empty or does not match, the column
            // is dropped and no ORDER BY is added.
            if (!string.IsNullOrEmpty(sortColumn) && Regex.IsMatch(sortColumn, SortColumnPattern))
            {
                // A comma-separated list such as "Quantity, CategoryName" is accepted. DESC is
                // added after the whole list, so T-SQL applies it to the last column only.
                orderByString += " ORDER BY " + sortColumn;
                // Any direction other than "desc" (compared case-insensitively) sorts ascending.
                if (!string.IsNullOrEmpty(sortDirection) && sortDirection.ToLower() == "desc")
                {
                    orderByString += " DESC";
                }
            }

            // A skip of 0 still turns paging on. Example: skip 0 with no take returns RowNum 1 to
            // 10, the first page.
            if (skip != null)
            {
                // A missing take defaults to a page of 10 rows, but only when skip is given.
                // Without skip, take is ignored and every row is returned.
                take = take != null ? take.Value : 10;
                // When skip is given, the query is wrapped in ROW_NUMBER() paging and rows with
                // RowNum in (skip, skip + take] are returned. Example: skip 20 and take 10 return
                // rows 21 to 30. The ordering string is used inside OVER to number the rows, with an
                // arbitrary order when none is given, and again at the end to order the page.
                string overOrderString = orderByString.Trim().Length == 0 ? " ORDER BY (SELECT NULL)" : orderByString;
                // ROW_NUMBER requires an ORDER BY inside OVER, so a constant ordering stands in
                // when none was requested. Skip and take enter the WHERE as parameters, never as
                // SQL text. The trailing orderByString re-sorts the page itself, because the outer
                // SELECT has no guaranteed row order otherwise, and each returned row also carries
                // the extra RowNum column. A take of 0 makes the range empty and returns no rows.
                query = "SELECT RowConstrainedResult.* FROM ( SELECT ROW_NUMBER() OVER (" + overOrderString + ") as RowNum,f.* FROM (" + query + ") AS f) as RowConstrainedResult WHERE RowNum > @parSkip AND RowNum <= @parSkip + @parTake " + orderByString;

                // These parameters are added to the caller's list, so the same list must be passed
                // to the query that runs the rewritten SQL.
                parameters.Add(new SqlParameter("@parSkip", SqlDbType.Int)
                {
                    IsNullable = false,
                    Value = skip.Value
                });
                // These parameter names must match the @parSkip and @parTake text in the rewritten
                // query above. A mismatch would leave a variable undeclared when the statement
                // runs.
                parameters.Add(new SqlParameter("@parTake", SqlDbType.Int)
                {
                    IsNullable = false,
                    Value = take.Value
                });
            }
            else
            {
                // Without paging, only the optional ORDER BY is appended, so the whole result set
                // is returned.
                query += orderByString;
            }
        }

        #region IssuedBills By Categories Goods Sold
        /// <summary>
        /// Returns one row per product category. The SQL text here must stay the same as
        /// issuedBillsByCategoryColumnsSQL plus issuedBillsByCategoryFilterSQL, so that the page
        /// rows and the total count come from the same filter.
        /// </summary>
        public IQueryable<IssuedBillsByCategories> IssuedBillsByCategoriesQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? categoryId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // The aliases CategoryName, Quantity, ValueWithoutTax and ValueWithTax are matched by
            // name to IssuedBillsByCategories. They are also the only names a paged sortColumn can
            // use, since the paging wrapper sees just this select list.
            string sqlString = "SELECT max(sc.name) as CategoryName, sum(mi.quantity) as Quantity, sum(mi.quantity*mi.price) as ValueWithoutTax, sum(mi.total_price_with_tax) as ValueWithTax" +
                                    " FROM tRA_Move m" +
                                               " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                               " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                               " join tra_setitem si on si.product_id=mi.product_id" +
                                               " JOIN tRA_SetItemCateg sc on sc.product_category_id=si.product_category_id" +
                                               " where m.invoice_type = 'I' AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                               " and d.site_id = @parSiteId" +
                                               " and m.invoice_uts >= @parDateFrom" +
                                               " and m.invoice_uts <= @parDateTill" +
                                               " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                               " and (@parCategoryId is null or sc.product_category_id = @parCategoryId)" +
                                               " group by sc.product_category_id";

            // A new list is built on every call because PagingAndSorting appends @parSkip and
            // @parTake to it.
            List<SqlParameter> sqlParameters = SetIssuedBillsByCategoriesParameters(siteId, dateFrom, dateTill, docType, categoryId);

            // Must run after the parameter list exists and before SqlQuery, since it both rewrites
            // sqlString and adds the paging parameters that the rewritten text refers to.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            // The query is built and executed by SqlQuery. AsQueryable only wraps the returned
            // rows, so further LINQ operators run in memory.
            return Database.SqlQuery<IssuedBillsByCategories>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts the category groups the paged query would return, for use as the total row count
        /// in paging.
        /// </summary>
        public int IssuedBillsByCategoriesQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? categoryId)
        {
            // The count needs only one column inside the derived table, so any single column of
            // the grouped query works.
            string totalCountSql = String.Format(countSQL, "max(sc.name) as CategoryName", issuedBillsByCategoryFilterSQL);

            // Reuses the list helper so the count sees the same filter values as the page. No
            // paging parameters are added because countSQL has no @parSkip or @parTake.
            List<SqlParameter> sqlParameters = SetIssuedBillsByCategoriesParameters(siteId, dateFrom, dateTill, docType, categoryId);

            // An aggregate without GROUP BY always yields one row, so First does not throw. A
            // filter that matches nothing gives 0.
            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Builds the five parameters the category SQL names. A null docType or categoryId becomes
        /// DBNull, which makes the matching "is null or" test true for every row and so disables
        /// that filter. Dates use DateTime2 so the .NET DateTime is sent without rounding to the
        /// coarser datetime type.
        /// </summary>
        private List<SqlParameter> SetIssuedBillsByCategoriesParameters(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? categoryId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@parSiteId", SqlDbType.Int)
                    {
                        IsNullable = false,
                        Value = siteId
                    },
                    new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateFrom
                    },
                    new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateTill
                    },
                    new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                    {
                        IsNullable = true,
                        Value = docType == null ? (object)DBNull.Value : docType
                    },
                     new SqlParameter("@parCategoryId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = categoryId != null ? (object)categoryId.Value : DBNull.Value
                    }
                };

            return sqlParameters;
        }
        #endregion

        #region IssuedBills By Cashiers Goods Sold
        public IQueryable<IssuedBillsByCashiers> IssuedBillsByCashiersQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? productId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // The site test sits inside the ANY subquery over tRA_SetDocType, so a bill joins only
            // when its device belongs to @parSiteId and matches the optional document type.
            // Example: a cashier whose only bills come from another site still gets a row, with
            // Quantity 0.
            string sqlString = "SELECT max(ca.display_name) as CashierName, count(m.invoice_id) as Quantity, CAST(sum(m.total_amount) AS decimal(20,6)) as ValueWithoutTax, CAST(sum(m.total_amount_with_tax) AS decimal(20,6)) as ValueWithTax" +
                                    " FROM tRA_SetUser ca " +
                                                " LEFT JOIN tRA_Move m on m.user_id=ca.user_id" +
                                                " AND m.invoice_type = 'I'" +
                                                " AND m.invoice_type <> 'Z'" +
                                                "and m.invoice_uts >= @parDateFrom" +
                                                " and m.invoice_uts <= @parDateTill" +
                                                " AND m.device_id = ANY (SELECT anDevice_id FROM tRA_SetDocType d where d.acType = 'M' and d.site_id = @parSiteId and (@parAcDocType is null or d.acDocType = @parAcDocType))" +
                                                " where (@parCashierId is null or ca.user_id = @parCashierId)" +
                                                 " AND (SELECT group_id from tRA_UserGroup WHERE group_name = '" + GROUP_REGISTER + "') = ANY (SELECT group_id FROM tRA_SetUserGroup WHERE user_id = ca.user_id)" +
                                                " group by ca.user_id";

            // The helper supplies @parSiteId, which this SQL reads in the device subquery.
            List<SqlParameter> sqlParameters = SetIssuedBillsByCashiersParameters(siteId, dateFrom, dateTill, docType, productId);

            // Paging numbers the grouped cashier rows, so skip and take count cashiers, not bills.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            // SqlQuery runs the statement each time the result is enumerated, and AsQueryable
            // keeps that behaviour. Enumerating the returned sequence twice therefore queries the
            // database twice.
            return Database.SqlQuery<IssuedBillsByCashiers>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts cashiers, meaning register-group users that pass the cashier filter, including
        /// those with no bills.
        /// </summary>
        public int IssuedBillsByCashiersQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? productId)
        {
            // Wraps issuedBillsByCashiersFilterSQL, which is grouped by user id. The derived table
            // therefore has one row per qualifying user, and COUNT(*) returns the number of users.
            string totalCountSql = String.Format(countSQL, "max(ca.display_name) as CashierName", issuedBillsByCashiersFilterSQL);

            // Same helper as the list, so both statements receive the same cashier, date and
            // document-type values.
            List<SqlParameter> sqlParameters = SetIssuedBillsByCashiersParameters(siteId, dateFrom, dateTill, docType, productId);

            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        private List<SqlParameter> SetIssuedBillsByCashiersParameters(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? productId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
            {
                new SqlParameter("@parSiteId", SqlDbType.Int)
                {
                    IsNullable = false,
                    Value = siteId
                },
                new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                {
                    IsNullable = false,
                    Value = dateFrom
                },
                new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                {
                    IsNullable = false,
                    Value = dateTill
                },
                new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                {
                    IsNullable = true,
                    Value = docType == null ? (object)DBNull.Value : docType
                },
                 new SqlParameter("@parCashierId", SqlDbType.Int)
                {
                    IsNullable = true,
                    Value = productId != null ? (object)productId.Value : DBNull.Value
                }
            };

            return sqlParameters;
        }
        #endregion

        #region IssuedBills By Items Goods Sold
        /// <summary>
        /// Returns one row per product. Taxes is the largest tax factor found for that product in
        /// the range.
        /// </summary>
        public IQueryable<IssuedBillsByItems> IssuedBillsByItemsQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? productId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // Grouping is directly on mi.product_id with no join to tra_setitem, unlike the
            // category report. Items whose product row is absent are therefore still counted here.
            string sqlString = "SELECT max(mi.product_name) as ProductName, sum(mi.quantity) as Quantity, max(mi.tax_factor) as Taxes, sum(mi.total_price_with_tax) as ValueWithTax" +
                                    " FROM tRA_Move m" +
                                               " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                               " LEFT JOIN tRA_SetSubj ss on ss.partner_id=m.partner_id " +
                                               " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                               " where m.invoice_type = 'I' AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                               " and d.site_id = @parSiteId" +
                                               " and m.invoice_uts >= @parDateFrom" +
                                               " and m.invoice_uts <= @parDateTill" +
                                               " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                               " and (@parProductId is null or mi.product_id = @parProductId)" +
                                               " group by mi.product_id";

            // A null productId becomes DBNull, and the report then covers every product.
            List<SqlParameter> sqlParameters = SetIssuedBillsByItemsParameters(siteId, dateFrom, dateTill, docType, productId);

            // Paging counts product groups. Example: skip 10 with take 10 returns the second set
            // of ten products.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            return Database.SqlQuery<IssuedBillsByItems>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts the product groups the paged items query would return.
        /// </summary>
        public int IssuedBillsByItemsQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? productId)
        {
            // The derived table holds one row per product group, so COUNT(*) matches the number of
            // rows the list returns across all pages.
            string totalCountSql = String.Format(countSQL, "max(mi.product_name) as ProductName", issuedBillsByItemsFilterSQL);

            List<SqlParameter> sqlParameters = SetIssuedBillsByItemsParameters(siteId, dateFrom, dateTill, docType, productId);

            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Parameter set for both item statements: site, inclusive date bounds, optional document
        /// type and optional product id.
        /// </summary>
        private List<SqlParameter> SetIssuedBillsByItemsParameters(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? productId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@parSiteId", SqlDbType.Int)
                    {
                        IsNullable = false,
                        Value = siteId
                    },
                    new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateFrom
                    },
                    new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateTill
                    },
                    new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                    {
                        IsNullable = true,
                        Value = docType == null ? (object)DBNull.Value : docType
                    },
                     new SqlParameter("@parProductId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = productId != null ? (object)productId.Value : DBNull.Value
                    }
                };

            return sqlParameters;
        }
        #endregion

        #region IssuedBills Detailed Goods Sold
        /// <summary>
        /// Returns one row per bill item. Bills without a partner or user are kept through the left
        /// joins, and their partner and cashier columns are NULL.
        /// </summary>
        public IQueryable<IssuedBillsDetailed> IssuedBillsDetailedQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, int? productId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // There is no GROUP BY: each bill item is one row. Bill-level columns such as
            // InvoiceRef, PartnerName and Note repeat for every item of the same bill.
            string sqlString = "SELECT m.invoice_ref as  InvoiceRef" +
                                   ",d.acdoctype as AcDocType" +
                                   ",m.invoice_uts as IssuedDate" +
                                   ",ss.name as PartnerName" +
                                   ",ss.is_vat as IsPartnerVAT" +
                                   ",ss.oib as PartnerVAT" +
                                   ",ch.display_name as Cashier" +
                                   ",mi.product_name as ProductName" +
                                   ",mi.quantity as Quantity" +
                                   ",mi.price as Price" +
                                   ",mi.price_with_tax as PriceWithTax" +
                                   ",mi.quantity*mi.price as ValueWithoutTax" +
                                   ",mi.total_price_with_tax as ValueWithTax" +
                                   ",mi.tax_factor as TaxFactor" +
                                   ",CONVERT (BIT, CASE WHEN m.is_in_pdv = 'Y' THEN 1 ELSE 0 END) as IsInPdv" +
                                   ",mi.acNote as ItemNote" +
                                   ",m.note as Note" +
                                   " FROM tRA_Move m" +
                                               " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                               " LEFT JOIN tRA_SetSubj ss on ss.partner_id=m.partner_id" +
                                               " LEFT JOIN tRA_SetUser ch on m.user_id = ch.user_id" +
                                               " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                               " JOIN tRA_SetItem p on mi.product_id = p.product_id " +
                                               " where m.invoice_type = 'I' AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                               " and d.site_id = @parSiteId" +
                                               " and m.invoice_uts >= @parDateFrom" +
                                               " and m.invoice_uts <= @parDateTill" +
                                               " and (@parPartnerId is null or m.partner_id = @parPartnerId)" +
                                               " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                               " and (@parProductId is null or mi.product_id = @parProductId)";

            // The partner parameter precedes document type in this list. SqlClient binds by name,
            // so the order does not affect the query.
            List<SqlParameter> sqlParameters = SetIssuedBillsDetailedParameters(siteId, dateFrom, dateTill, partnerId, docType, productId);

            // With paging, RowNum numbers items, so one bill's items can be split across two
            // pages.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            return Database.SqlQuery<IssuedBillsDetailed>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts bill items, not bills, because the filter joins to the item rows.
        /// </summary>
        public int IssuedBillsDetailedQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, int? productId)
        {
            // Only InvoiceRef is selected inside the derived table. With no grouping, each item
            // row is one row to count.
            string totalCountSql = String.Format(countSQL, "m.invoice_ref as  InvoiceRef", issuedBillsDetailedFilterSQL);

            List<SqlParameter> sqlParameters = SetIssuedBillsDetailedParameters(siteId, dateFrom, dateTill, partnerId, docType, productId);

            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Six parameters: the common set plus the optional partner id. A null partnerId, docType
        /// or productId each switch off their own filter.
        /// </summary>
        private List<SqlParameter> SetIssuedBillsDetailedParameters(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, int? productId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@parSiteId", SqlDbType.Int)
                    {
                        IsNullable = false,
                        Value = siteId
                    },
                    new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateFrom
                    },
                    new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateTill
                    },
                    new SqlParameter("@parPartnerId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = partnerId != null ? (object)partnerId.Value : DBNull.Value
                    },
                    new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                    {
                        IsNullable = true,
                        Value = docType == null ? (object)DBNull.Value : docType
                    },
                     new SqlParameter("@parProductId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = productId != null ? (object)productId.Value : DBNull.Value
                    }
                };

            return sqlParameters;
        }
        #endregion

        #region IssuedBills Summary Goods Sold
        /// <summary>
        /// Returns one row per bill, with the fiscalized flag taken from whether jir_code is set.
        /// </summary>
        public IQueryable<IssuedBillsSummary> IssuedBillsSummaryQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, bool? showFiscalizedBills, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // Select list for one row per bill. The filter part must stay in step with
            // issuedBillsSummaryFilterSQL, which the count and the three sum methods use;
            // otherwise the totals and the list disagree.
            string sqlString = "SELECT m.invoice_id as InvoiceId" +
                                    ",m.invoice_ref as InvoiceRef" +
                                    ",d.acdoctype as AcDocType" +
                                    ",cast(m.invoice_uts as datetime) as IssuedDate" +
                                    ",ss.Name as PartnerName" +
                                    ",ss.is_vat as IsPartnerVAT" +
                                    ",ss.oib as PartnerVAT" +
                                    ",m.total_amount as TotalAmount" +
                                    ",m.total_tax as TotalTax" +
                                    ",m.total_amount_with_tax as TotalAmountWithTax" +
                                    ",case when m.jir_code is not null then 1 else 0 end as Fiscalized" +
                                    " FROM tRA_Move m" +
                                               " JOIN tRA_SetDocType d on m.device_id = d.anDevice_id" +
                                               " LEFT JOIN tRA_SetSubj ss on ss.partner_id = m.partner_id" +
                                               " WHERE m.invoice_type = 'I'" +
                                               " AND d.acType = 'M' and m.invoice_type <> 'Z'" +
                                               " and d.site_id = @parSiteId" +
                                               " and m.invoice_uts >= @parDateFrom" +
                                               " and m.invoice_uts <= @parDateTill" +
                                               " and (@parPartnerId is null or m.partner_id = @parPartnerId)" +
                                               " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                               " and ((@parShowFiscalizedBills is null) or (@parShowFiscalizedBills = 1 and m.jir_code is not null) or (@parShowFiscalizedBills = 0 and m.jir_code is null))";

            // The helper turns the bool? switch into a bit parameter, and this query reads it in
            // the jir_code test.
            List<SqlParameter> sqlParameters = SetIssuedBillsSummaryParameters(siteId, dateFrom, dateTill, partnerId, docType, showFiscalizedBills);

            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            return Database.SqlQuery<IssuedBillsSummary>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts the bills that match the same filter as the summary query.
        /// </summary>
        public int IssuedBillsSummaryQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, bool? showFiscalizedBills)
        {
            // Counts bills, since the filter has no GROUP BY and each bill is one row of the
            // derived table.
            string totalCountSql = String.Format(countSQL, "m.invoice_ref as  InvoiceRef", issuedBillsSummaryFilterSQL);

            List<SqlParameter> sqlParameters = SetIssuedBillsSummaryParameters(siteId, dateFrom, dateTill, partnerId, docType, showFiscalizedBills);

            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Sums the bill amounts without tax over the whole filtered set, ignoring paging. An empty
        /// set gives SQL NULL, which is returned as 0.
        /// </summary>
        public double IssuedBillsSummarySumAmountQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, bool? showFiscalizedBills)
        {
            // The inner select is an aggregate without GROUP BY, so the derived table has exactly
            // one row and the outer SUM returns that value. Example: bills of 100 and 50 give an
            // inner Amount of 150 and an outer SUM of 150. With no matching bills, the inner row
            // holds NULL and so does the outer SUM.
            string totalCountSql = String.Format(SumSQL, "sum(m.total_amount) as Amount", issuedBillsSummaryFilterSQL);

            List<SqlParameter> sqlParameters = SetIssuedBillsSummaryParameters(siteId, dateFrom, dateTill, partnerId, docType, showFiscalizedBills);

            var result = Database.SqlQuery<double?>(totalCountSql, sqlParameters.ToArray()).First();
            // SUM over no rows yields NULL, so a null result is mapped to 0 rather than throwing.
            return result == null ? 0 : result.Value;
        }

        /// <summary>
        /// Sums total_tax over the filtered bills. An empty set returns 0.
        /// </summary>
        public double IssuedBillsSummarySumVatQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, bool? showFiscalizedBills)
        {
            // Same one-row derived table as the amount sum. The Amount alias, which SumSQL
            // requires, now carries the tax total.
            string totalCountSql = String.Format(SumSQL, "sum(m.total_tax) as Amount", issuedBillsSummaryFilterSQL);

            List<SqlParameter> sqlParameters = SetIssuedBillsSummaryParameters(siteId, dateFrom, dateTill, partnerId, docType, showFiscalizedBills);

            var result = Database.SqlQuery<double?>(totalCountSql, sqlParameters.ToArray()).First();
            return result == null ? 0 : result.Value;
        }

        /// <summary>
        /// Sums the amount with tax over the filtered bills. An empty set returns 0.
        /// </summary>
        public double IssuedBillsSummarySumAmountWithVatQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, bool? showFiscalizedBills)
        {
            // Sums total_amount_with_tax under the Amount alias. Bills with a NULL total are
            // skipped by SUM rather than counted as 0.
            string totalCountSql = String.Format(SumSQL, "sum(m.total_amount_with_tax) as Amount", issuedBillsSummaryFilterSQL);

            List<SqlParameter> sqlParameters = SetIssuedBillsSummaryParameters(siteId, dateFrom, dateTill, partnerId, docType, showFiscalizedBills);

            var result = Database.SqlQuery<double?>(totalCountSql, sqlParameters.ToArray()).First();
            return result == null ? 0 : result.Value;

        }

        /// <summary>
        /// showFiscalizedBills becomes 1 for true, 0 for false and DBNull for null. This value
        /// feeds the three-way jir_code test in the summary filter.
        /// </summary>
        private List<SqlParameter> SetIssuedBillsSummaryParameters(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, bool? showFiscalizedBills)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@parSiteId", SqlDbType.Int)
                    {
                        IsNullable = false,
                        Value = siteId
                    },
                    new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateFrom
                    },
                    new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateTill
                    },
                    new SqlParameter("@parPartnerId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = partnerId != null ? (object)partnerId.Value : DBNull.Value
                    },
                    new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                    {
                        IsNullable = true,
                        Value = docType == null ? (object)DBNull.Value : docType
                    },
                     new SqlParameter("@parShowFiscalizedBills", SqlDbType.Bit)
                    {
                        IsNullable = false,
                        Value = showFiscalizedBills != null ? (object)(showFiscalizedBills.Value?1:0) : DBNull.Value
                    }
                };

            return sqlParameters;
        }

        #endregion

        #region Cash register reports

        /// <summary>
        /// Method for getting result from database on Cash regiser document dialog window
        /// There will be one row per payment method
        /// </summary>
        /// <param name="siteId">Id of site (unit)</param>
        /// <param name="dateFrom">Start date</param>
        /// <param name="dateTill">End date</param>
        /// <param name="docType">Type of the document</param>
        /// <param name="paymentId">Id of payment method</param>
        /// <param name="skip">Skip parameter for pagination</param>
        /// <param name="take">Take parameter for pagination</param>
        /// <param name="sortColumn">Name of the column that we want to sort</param>
        /// <param name="sortDirection">Sorting direction</param>
        /// <returns>List of cash register documents</returns>
        public IQueryable<ReceivedCashDocuments> ReceivedCashDocumentsQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? paymentId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // Returns one row per journal and payment type. Amount is the paid amount minus the
            // returned amount, with a NULL return counted as 0. Example: 100 paid and 20 returned
            // gives 80.
            string sqlString = "SELECT  max(mc.payment_type_name) as PaymentName" +
                                    ", cr.acdoctype as AcDocType" +
                                    ", sum(mc.amount - ISNULL(mc.return_amount, 0)) as Amount" +
                                    ", m.journal_id as JournalId" +
                                    ", cr.anJournalNum as JournalNum" +
                                    ", max(cr.start_uts) as CashregOpen" +
                                    ", max(cr.end_uts) as CashregClose" +
                                    ", max(cr.end_uts) as Date" +
                                    ", max(cr.shift) as Shift" +
                                 " FROM tra_movecash mc" +
                                    " JOIN tra_move m ON mc.invoice_id=m.invoice_id" +
                                    " JOIN tra_cashreg cr ON cr.journal_id=m.journal_id" +
                                        " where cr.site_id = @parSiteId" +
                                    " and cr.end_uts >= @parDateFrom" +
                                    " and cr.end_uts <= @parDateTill" +
                                    " and (@parAcDocType is null or cr.acDocType = @parAcDocType)" +
                                    " and (@parPaymentId is null or mc.payment_type_id = @parPaymentId)" +
                                    " GROUP BY cr.acdoctype,m.journal_id,cr.anJournalNum, mc.payment_type_id";


            // Parameters are built before paging so that PagingAndSorting can append @parSkip and
            // @parTake to the same list.
            List<SqlParameter> sqlParameters = SetReceivedCashDocumentsParameters(siteId, dateFrom, dateTill, docType, paymentId);

            // Paging works on the grouped rows, so skip and take count journal and payment-type
            // pairs.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            return Database.SqlQuery<ReceivedCashDocuments>(sqlString, sqlParameters.ToArray()).AsQueryable();
        }

        /// <summary>
        /// Counts the journal and payment-type groups that match the same filter as the list.
        /// </summary>
        public int ReceivedCashDocumentsQueryCount(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? paymentId)
        {
            // count documents
            string countSqlString = String.Format(countSQL, " m.journal_id as JournalId", receivedCashDocumentsFiltersSQL);

            // Same five parameters as the list. countSQL needs only the JournalId column inside
            // the derived table, which has one row per group.
            List<SqlParameter> sqlParameters = SetReceivedCashDocumentsParameters(siteId, dateFrom, dateTill, docType, paymentId);

            return Database.SqlQuery<Int32>(countSqlString, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Totals the net amount across every matching group, ignoring paging. An empty set returns
        /// 0.
        /// </summary>
        public double ReceivedCashDocumentsQuerySum(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? paymentId)
        {
            // sum documents
            string totalSumSqlString = String.Format(SumSQL, " sum(mc.amount - ISNULL(mc.return_amount, 0)) as Amount", receivedCashDocumentsFiltersSQL);

            // Here the inner query is grouped, so the derived table holds one Amount per journal
            // and payment type, and the outer SUM adds them. Example: groups of 80 and 40 give
            // 120.
            List<SqlParameter> sqlParameters = SetReceivedCashDocumentsParameters(siteId, dateFrom, dateTill, docType, paymentId);

            // The statement returns one row. SUM over zero groups gives NULL, which becomes 0 on
            // the next line.
            var result = Database.SqlQuery<double?>(totalSumSqlString, sqlParameters.ToArray()).First();
            return result == null ? 0 : result.Value;
        }

        /// <summary>
        /// Parameters for the cash list, count and sum: site, inclusive end_uts bounds, optional
        /// document type and optional payment type id.
        /// </summary>
        private List<SqlParameter> SetReceivedCashDocumentsParameters(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? paymentId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
            {
                new SqlParameter("@parSiteId", SqlDbType.Int)
                {
                    IsNullable = false,
                    Value = siteId
                },
                new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                {
                    IsNullable = false,
                    Value = dateFrom
                },
                new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                {
                    IsNullable = false,
                    Value = dateTill
                },
                new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                {
                    IsNullable = true,
                    Value = docType == null ? (object)DBNull.Value : docType
                },
                new SqlParameter("@parPaymentId", SqlDbType.Int)
                {
                    IsNullable = true,
                    Value = paymentId != null ? (object)paymentId.Value : DBNull.Value
                }
            };

            return sqlParameters;
        }
  
        #endregion

        #region Cash register report for single journal

        /// <summary>
        /// Method for getting cash register documents of a single journal
        /// There will be one row per payment method
        /// </summary>
        /// <param name="journalId">Id of the cash register journal</param>
        /// <returns>List of cash register documents</returns>
        public IQueryable<ReceivedCashDocuments> ReceivedCashDocumentsQuery(int journalId)
        {
            // Same grouping as the filtered cash report, but it selects a single journal by id and
            // applies no site, date, type or payment filter, and no paging.
            string sqlString = "SELECT  max(mc.payment_type_name) as PaymentName" +
                                       ", cr.acdoctype as AcDocType" +
                                       ", sum(mc.amount - ISNULL(mc.return_amount, 0)) as Amount" +
                                       ", m.journal_id as JournalId" +
                                       ", cr.anJournalNum as JournalNum" +
                                       ", max(cr.start_uts) as CashregOpen" +
                                       ", max(cr.end_uts) as CashregClose" +
                                       ", max(cr.end_uts) as Date" +
                                       ", max(cr.shift) as Shift"+
                                " FROM tra_movecash mc" +
                                    " JOIN tra_move m ON mc.invoice_id=m.invoice_id" +
                                    " JOIN tra_cashreg cr ON cr.journal_id=m.journal_id" +
                                    " where cr.journal_id = @journalId" +
                                    " GROUP BY cr.acdoctype,m.journal_id,cr.anJournalNum, mc.payment_type_id";
                                
            // Only @journalId is bound, because the site, date and filter parameters of the other
            // cash statements do not appear in this SQL.
            List<SqlParameter> sqlParameters = new List<SqlParameter>
            {
                new SqlParameter("@journalId", SqlDbType.Int)
                {
                    IsNullable = false,
                    Value = journalId
                }
            };

            // PagingAndSorting is not called, so rows come back in whatever order the server
            // produces. A journal id with no rows gives an empty sequence.
            return Database.SqlQuery<ReceivedCashDocuments>(sqlString, sqlParameters.ToArray()).AsQueryable();
        }

        #endregion

        #region Received Documents Detailed

        /// <summary>
        /// Method for getting result from database on received documents detailed dialog window
        /// There will be one row for document item 
        /// </summary>
        /// <param name="siteId">Id of site (unit)</param>
        /// <param name="dateFrom">Start date</param>
        /// <param name="dateTill">End date</param>
        /// <param name="docType">Type of the document - by filter</param>
        /// <param name="productId">Id of the product - by filter</param>
        /// <param name="skip">Skip parameter for pagination</param>
        /// <param name="take">Take parameter for pagination</param>
        /// <param name="sortColumn">Name of the column that we want to sort</param>
        /// <param name="sortDirection">Sorting direction</param>
        /// <returns>List of received documents detailed</returns>
        public IQueryable<ReceivedDocumentsDetailed> ReceivedDocumentsDetailedQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, int? productId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // One row per received-document item. TaxValue is 0 when is_in_pdv is 'N'. Otherwise
            // it is the gross total minus the net derived from the gross price, rounded to 2
            // places. Example: total 12.50, price with tax 12.50, factor 0.25 and quantity 1 give
            // 12.50 - 10.00 = 2.50.
            string sqlString = "SELECT m.invoice_ref as  InvoiceRef" +
                                   ",d.acdoctype as AcDocType" +
                                   ",m.invoice_uts as IssuedDate" +
                                   ",ss.name as PartnerName" +
                                   ",mi.product_name as ProductName" +
                                   ",mi.quantity as Quantity" +
                                   ",mi.price as Price" +
                                   ",mi.price_with_tax as PriceWithTax" +
                                   ",mi.quantity*mi.price as ValueWithoutTax" +
                                   ",mi.total_price_with_tax as ValueWithTax" +
                                   ",mi.tax_factor as TaxFactor" +
                                   ",CASE WHEN m.is_in_pdv = 'N' THEN 0 ELSE"+
                                        " round(mi.total_price_with_tax - (mi.price_with_tax / (1 + convert(REAL, mi.tax_factor)) * quantity),"+
                                        " 2) END"+
                                        " AS TaxValue "+
                                   ",m.note as Note" +
                                   ",m.delivery_uts as NoteDate" +
                                   " FROM tRA_Move m" +
                                               " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                               " LEFT JOIN tRA_SetSubj ss on ss.partner_id=m.partner_id" +
                                               " JOIN tRA_Moveitem mi on mi.invoice_id=m.invoice_id" +
                                               " JOIN tRA_SetItem p on mi.product_id = p.product_id " +
                                               " where m.invoice_type = 'U' AND d.acType = 'P' and m.invoice_type <> 'Z'" +
                                               " and d.site_id = @parSiteId" +
                                               " and m.invoice_uts >= @parDateFrom" +
                                               " and m.invoice_uts <= @parDateTill" +
                                               " and (@parPartnerId is null or m.partner_id = @parPartnerId)" +
                                               " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                               " and (@parProductId is null or mi.product_id = @parProductId)";

            // Same six parameters as the issued detailed report, read here against invoice_type
            // 'U' documents.
            List<SqlParameter> sqlParameters = SetreceivedDocumentsDetailedParameters(siteId, dateFrom, dateTill, partnerId, docType, productId);

            // Paging is by item row, so one document's items can span two pages.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            return Database.SqlQuery<ReceivedDocumentsDetailed>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts the received-document items that match the same filter as the detailed list.
        /// </summary>
        public int ReceivedDocumentsDetailedQuery(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, int? productId)
        {
            // The filter has no GROUP BY, so the count is the number of item rows across all
            // pages.
            string totalCountSql = String.Format(countSQL, "m.invoice_ref as  InvoiceRef", receivedDocumentsDetailedFilterSQL);

            List<SqlParameter> sqlParameters = SetreceivedDocumentsDetailedParameters(siteId, dateFrom, dateTill, partnerId, docType, productId);

            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Site, inclusive date bounds, and optional partner, document type and product. Each null
        /// optional value becomes DBNull and disables its test.
        /// </summary>
        private List<SqlParameter> SetreceivedDocumentsDetailedParameters(int siteId, DateTime dateFrom, DateTime dateTill, int? partnerId, string docType, int? productId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@parSiteId", SqlDbType.Int)
                    {
                        IsNullable = false,
                        Value = siteId
                    },
                    new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateFrom
                    },
                    new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateTill
                    },
                    new SqlParameter("@parPartnerId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = partnerId != null ? (object)partnerId.Value : DBNull.Value
                    },
                    new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                    {
                        IsNullable = true,
                        Value = docType == null ? (object)DBNull.Value : docType
                    },
                     new SqlParameter("@parProductId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = productId != null ? (object)productId.Value : DBNull.Value
                    }
                };

            return sqlParameters;
        }
        #endregion

        #region Received Documents summary (expense)

        /// <summary>
        /// Method for getting result from database on received documents summary dialog window
        /// There will be one row per document 
        /// </summary>
        /// <param name="siteId">Id of site (unit)</param>
        /// <param name="dateFrom">Start date</param>
        /// <param name="dateTill">End date</param>
        /// <param name="docType">Type of the document - by filter</param>
        /// <param name="userId">Id of the user - by filter</param>
        /// <param name="skip">Skip parameter for pagination</param>
        /// <param name="take">Take parameter for pagination</param>
        /// <param name="sortColumn">Name of the column that we want to sort</param>
        /// <param name="sortDirection">Sorting direction</param>
        /// <returns>List of received documents summary</returns>
        public IQueryable<ReceivedDocuments> ReceivedDocumentsQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? userId, int? partnerId, int? skip, int? take, string sortColumn, string sortDirection)
        {
            // One row per received document. Discount is discount_factor times 100, or 0 when it
            // is NULL; for example, 0.05 becomes 5. The inner join to tRA_SetUser drops documents
            // whose user is missing.
            string sqlString = "SELECT m.invoice_ref as InvoiceRef" +
                                   ",d.acdoctype as AcDocType" +
                                   ",m.invoice_uts as IssuedDate" +
                                   ",ss.Name as PartnerName" +
                                   ",u.display_name as [User]" +
                                   ",m.total_amount as TotalAmount" +
                                   ",m.total_tax as TotalTax" +
                                   ",m.total_amount_with_tax as TotalAmountWithTax" +
                                   ",CASE WHEN m.discount_factor IS NOT NULL THEN m.discount_factor*100 ELSE 0 END as Discount " +
                                   ",epm.exchange_package_id as ExchangePackageId" +
                                   " FROM tRA_Move m" +
                                               " JOIN tRA_SetDocType d on m.device_id=d.anDevice_id" +
                                               " JOIN tRA_SetUser u on u.user_id=m.user_id" +
                                               " LEFT JOIN tRA_SetSubj ss on ss.partner_id = m.partner_id" +
                                               " LEFT JOIN tRA_LinkExchangePackageMove epm on m.invoice_id = epm.invoice_id" +
                                               " where m.invoice_type = 'U' AND d.acType = 'P' and d.site_id = @parSiteId" +
                                               " and m.invoice_uts >= @parDateFrom" +
                                               " and m.invoice_uts <= @parDateTill" +
                                               " and (@parAcDocType is null or d.acDocType = @parAcDocType)" +
                                               " and (@parUserId is null or m.user_id = @parUserId)" +
                                               " and (@parPartnerId is null or m.partner_id = @parPartnerId)";

            // userId comes before partnerId, matching this helper's signature; swapping them would
            // filter users by partner id.
            List<SqlParameter> sqlParameters = SetReceivedDocumentsParameters(siteId, dateFrom, dateTill, docType, userId, partnerId);

            // With paging, rows repeated through several package links each take their own RowNum
            // and so use up page slots.
            PagingAndSorting(ref sqlString, sqlParameters, skip, take, sortColumn, sortDirection);

            return Database.SqlQuery<ReceivedDocuments>(sqlString, sqlParameters.ToArray()).AsQueryable();

        }

        /// <summary>
        /// Counts the received documents that match the same filter, including any rows repeated
        /// through exchange-package links.
        /// </summary>
        public int ReceivedDocumentsQuery(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? userId, int? partnerId)
        {
            // receivedDocumentsFiltersSQL has no GROUP BY, so each joined row is counted, one per
            // document and package link.
            string totalCountSql = String.Format(countSQL, " m.invoice_ref as InvoiceRef", receivedDocumentsFiltersSQL);

            List<SqlParameter> sqlParameters = SetReceivedDocumentsParameters(siteId, dateFrom, dateTill, docType, userId, partnerId);

            return Database.SqlQuery<int>(totalCountSql, sqlParameters.ToArray()).First();
        }

        /// <summary>
        /// Parameters for both received-document statements. A null userId or partnerId becomes
        /// DBNull and leaves that filter off.
        /// </summary>
        private List<SqlParameter> SetReceivedDocumentsParameters(int siteId, DateTime dateFrom, DateTime dateTill, string docType, int? userId, int? partnerId)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@parSiteId", SqlDbType.Int)
                    {
                        IsNullable = false,
                        Value = siteId
                    },
                    new SqlParameter("@parDateFrom", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateFrom
                    },
                    new SqlParameter("@parDateTill", SqlDbType.DateTime2)
                    {
                        IsNullable = false,
                        Value = dateTill
                    },
                    new SqlParameter("@parAcDocType", SqlDbType.VarChar)
                    {
                        IsNullable = true,
                        Value = docType == null ? (object)DBNull.Value : docType
                    },
                    new SqlParameter("@parUserId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = userId != null ? (object)userId.Value : DBNull.Value
                    },
                    new SqlParameter("@parPartnerId", SqlDbType.Int)
                    {
                        IsNullable = true,
                        Value = partnerId != null ? (object)partnerId.Value : DBNull.Value
                    }
                };

            return sqlParameters;
        }
        #endregion
    }
}

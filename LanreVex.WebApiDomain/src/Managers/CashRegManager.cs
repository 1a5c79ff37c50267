/*
 * Builds the printable cash-register closing journal and creates new journals. It calls SQL Server
 * stored procedures and a table function directly on the EF Core connection, alongside ordinary EF
 * queries for cash-register headers and items. GetJournalForPrint loads the journal header and
 * resolves its move document type. It then asks GetJournalParams for the closure range and
 * document number, calls GetReportClosure once per breakdown (payment type, item, clerk, tax,
 * document), and merges the results with company and workplace data. Each raw command opens the
 * context's connection if it is not already open and does not close it afterwards.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Manager for cash-register headers; its raw ADO.NET commands run on the connection obtained
    /// from the EF Core context.
    /// </summary>
    public class CashRegManager : BaseManager<THeCashReg>, ICashRegManager
    {
        private readonly PantheonDbContext _context;
        public CashRegManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        #region Print Journal

        JournalForPrint ICashRegManager.GetJournalForPrint(string acKey)
        {

            // Loads the header with its clerk navigation; SingleOrDefault throws if more than one
            // row has the key.
            var journal = DbEntitySet.Include(i => i.AnclerkNavigation).SingleOrDefault(x => x.Ackey == acKey);

            // The move document type is found through the year/number view by the journal's Acdoc1
            // and is passed to every stored procedure call below.
            var moveDocType = _context.VHeCashRegDocYearNo.FirstOrDefault(x => x.AcKeyView == journal.Acdoc1).AcMoveDocType;

            // The closure parameters supply the document number that every breakdown query uses,
            // so this call must come first.
            var journalParams = GetJournalParams(moveDocType, journal.AnDocYear, journal.AnDocNo.Value);
            // Five breakdowns of the same closure, each from a different procedure with identical
            // arguments; GetReportClosure maps columns by procedure name, so these strings must
            // match its switch cases exactly.
            var paymentRegister = GetReportClosure("pHE_PosReportClosureByPayType", moveDocType, journal.AnDocYear, journalParams.DocNo.Value);
            var productsRegister = GetReportClosure("pHE_PosReportClosureByIdent", moveDocType, journal.AnDocYear, journalParams.DocNo.Value);
            var clerkRegister = GetReportClosure("pHE_PosReportClosureByUser", moveDocType, journal.AnDocYear, journalParams.DocNo.Value);
            var taxRegister = GetReportClosure("pHE_PosReportClosureByTaxType", moveDocType, journal.AnDocYear, journalParams.DocNo.Value);
            var invoidesRegister = GetReportClosure("pHE_PosReportClosureByDoc", moveDocType, journal.AnDocYear, journalParams.DocNo.Value);

            // Company data comes from the first system parameter row, and its bank account is the
            // one flagged "T" as default.
            var ourCompany = _context.VpaSysParam.FirstOrDefault()?.AcOurCompany;
            var ourCompanySubject = _context.THeSetSubj.FirstOrDefault(x => x.AcSubject == ourCompany);
            var bankAccount = _context.THeSetSubjBank.FirstOrDefault(x => x.AcSubject == ourCompany && x.AcDefault == "T")?.AcBnkAcctNo1;

            // The document type's workplace code selects the fiscal workplace row; either lookup
            // yields null when absent, which the unit fields below turn into empty strings.
            var workplace = _context.VPaSetDocType.SingleOrDefault(x => x.AcDocType == moveDocType)?.AcWorkPlace;
            var workPlace = _context.THeFiscalWorkPlace.SingleOrDefault(x => x.AcWorkPlace == workplace);

            foreach (var paymentType in paymentRegister)
            {
                // Each payment row gets its payment method's SetOf value, one query per row; a
                // method with no match gets null.
                paymentType.SetOf = Context.VHeSetPayMet.SingleOrDefault(x => x.AcPayMethod == paymentType.PayMethod)?.AcSetOf;;
            }


            // Totals are sums of Price over each list, so an empty breakdown totals 0. CompanyVAT
            // joins prefix and code, e.g. "SI" + "12345678" gives "SI12345678"; with no company
            // row it is an empty string. CompanyUnitAddress reads as "City, Street HouseNo".
            return new JournalForPrint
            {
                CashReg = journal,
                Clerks = clerkRegister,
                PaymentTypes = paymentRegister,
                Products = productsRegister,
                Taxes = taxRegister,
                Invoices = invoidesRegister,
                TotalByClerks = clerkRegister.Sum(s => s.Price),
                TotalByPayment = paymentRegister.Sum(s => s.Price),
                TotalByProducts = productsRegister.Sum(s => s.Price),
                TotalByInvoices = invoidesRegister.Sum(s => s.Price),
                TotalByTax = taxRegister.Sum(s => s.Price),
                InvoiceFrom = journalParams.InvoiceFrom,
                InvoiceTo = journalParams.InvoiceTo,
                JournalNumber = journal.Acdoc1,
                DateFrom = journalParams.DateFrom,
                CompanyName = ourCompanySubject?.AcName2,
                CompanyAddress = ourCompanySubject?.AcAddress,
                CompanyVAT = (ourCompanySubject?.AcVatcodePrefix ?? string.Empty) + ourCompanySubject?.AcCode,
                CompanyID = ourCompanySubject?.AcSubject,
                CompanyTown = ourCompanySubject?.AcPost,
                CompanyTRR = bankAccount,
                CompanyUnit = workPlace != null ? workPlace.AcWorkPlace : string.Empty,
                CompanyUnitDescription = workPlace != null ? workPlace.AcDesc : string.Empty,
                CompanyUnitAddress = workPlace != null ? workPlace?.AcCity + ", " + workPlace?.AcStreet + " " + workPlace?.AcHouseNo : string.Empty,
                MoveDocType = moveDocType
            };
        }

        /// <summary>
        /// Runs one closure stored procedure for a document type, year and number, with empty date
        /// filters and only posted documents, and maps its rows into JournalItem according to the
        /// procedure name.
        /// </summary>
        private List<JournalItem> GetReportClosure(string procedureName, string moveDocType, int docYear, int docNo)
        {
            var ret = new List<JournalItem>();

            var conn = Context.Database.GetDbConnection();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = procedureName;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", moveDocType));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateFrom", string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateTo", string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cPosted", "T"));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nDocYear", docYear));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nDocNo", docNo));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cDocumentTo", string.Empty));

                // Opens the connection only when it is not open already; it is not closed here.
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                var reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    try
                    {
                        // Rows are taken from the second result set; if moving to it throws, an
                        // empty list is returned. When the first set has no rows, nothing is read
                        // at all.
                        reader.NextResult();
                    }
                    catch
                    {
                        reader.Close();
                        return ret;
                    }
                    while (reader.Read())
                    {
                        // Column layout differs per procedure; a name not listed here reads
                        // through the rows without adding items.
                        switch (procedureName)
                        {
                            // Amounts arrive as floating point and are cast to decimal.
                            case "pHE_PosReportClosureByPayType":
                                ret.Add(new JournalItem
                                {
                                    Name = reader.GetString(reader.GetOrdinal("acName")),
                                    Price = (decimal)reader.GetDouble(reader.GetOrdinal("anAmount")),
                                    PayMethod = reader.GetString(reader.GetOrdinal("acPayMethod"))
                                });
                                break;
                            case "pHE_PosReportClosureByIdent":
                                // Every column here tolerates NULL, falling back to "" or 0.
                                // ItemPrice is net value plus VAT plus excise, e.g. 10.00 + 2.20 +
                                // 0 = 12.20, while Price is the payable amount.
                                ret.Add(new JournalItem
                                {
                                    Name = reader.GetDataNullCheck(reader.GetOrdinal("acName")) != null ? reader.GetString(reader.GetOrdinal("acName")) : "",
                                    ItemPrice = (reader.GetDataNullCheck(reader.GetOrdinal("anPVValue")) != null ? reader.GetDecimal(reader.GetOrdinal("anPVValue")) : 0m)
                                    + (reader.GetDataNullCheck(reader.GetOrdinal("anPVVAT")) != null ? reader.GetDecimal(reader.GetOrdinal("anPVVAT")) : 0m)
                                    + (reader.GetDataNullCheck(reader.GetOrdinal("anPVExcise")) != null ? reader.GetDecimal(reader.GetOrdinal("anPVExcise")) : 0m),
                                    Price = reader.GetDataNullCheck(reader.GetOrdinal("anPVForPay")) != null ? reader.GetDecimal(reader.GetOrdinal("anPVForPay")) : 0m,
                                    Quantity = reader.GetDataNullCheck(reader.GetOrdinal("anQty")) != null ? reader.GetDecimal(reader.GetOrdinal("anQty")) : 0m
                                });
                                break;
                            case "pHE_PosReportClosureByUser":
                                ret.Add(new JournalItem
                                {
                                    Name = reader.GetString(reader.GetOrdinal("acNameUser")),
                                    Price = (decimal)reader.GetDouble(reader.GetOrdinal("anAmount")),
                                });
                                break;
                            // Only the VAT rate is read as a double; the money columns are read as
                            // decimals.
                            case "pHE_PosReportClosureByTaxType":
                                ret.Add(new JournalItem
                                {
                                    Name = reader.GetString(reader.GetOrdinal("acName")),
                                    Tax = (decimal)reader.GetDouble(reader.GetOrdinal("anVAT")),
                                    PriceWithoutTax = reader.GetDecimal(reader.GetOrdinal("anPVValue")),
                                    Price = reader.GetDecimal(reader.GetOrdinal("anPVForPay")),
                                    TaxBase = reader.GetDecimal(reader.GetOrdinal("anPVVATBase")),
                                    TaxValue = reader.GetDecimal(reader.GetOrdinal("anPVVAT"))
                                });
                                break;
                            // Each row is a document key with its payable amount.
                            case "pHE_PosReportClosureByDoc":
                                ret.Add(new JournalItem
                                {
                                    Name = reader.GetString(reader.GetOrdinal("acKey")),
                                    Price = (decimal)reader.GetDouble(reader.GetOrdinal("anForPay"))
                                });
                                break;
                        }
                    }
                }
                // The reader is closed before leaving the using block, which disposes only the
                // command.
                reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// Reads the closure header for a document type, year and number: date range, document
        /// types, resolved document number and first and last invoice key. If several rows come
        /// back the last one wins; with no rows an empty JournalParams is returned.
        /// </summary>
        private JournalParams GetJournalParams(string moveDocType, int docYear, int docNo)
        {
            var ret = new JournalParams();

            var conn = Context.Database.GetDbConnection();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHE_PosReportClosureParams";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", moveDocType));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateFrom", string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateTo", string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cPosted", "T"));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nDocYear", docYear));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nDocNo", docNo));

                if (command.Connection.State != System.Data.ConnectionState.Open)
                    command.Connection.Open();

                var reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        ret = new JournalParams
                        {
                            DateFrom = reader.GetDateTime(reader.GetOrdinal("adDateMin")),
                            DateTo = reader.GetDateTime(reader.GetOrdinal("adDateMax")),
                            MoveDocType = reader.GetString(reader.GetOrdinal("acDocTypeCashView")),
                            DocType = reader.GetString(reader.GetOrdinal("acDocType")),
                            DocNo = reader.GetInt32(reader.GetOrdinal("anDocNo")),
                            InvoiceFrom = reader.GetString(reader.GetOrdinal("acKeyMin")),
                            InvoiceTo = reader.GetString(reader.GetOrdinal("acKeyMax")),

                        };
                    }
                }
                reader.Close();
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Creates a Z-report journal through a stored procedure and returns the key written to the
        /// 13-character output parameter.
        /// </summary>
        string ICashRegManager.CreateJournal(string docType, DateTime? dateTo, string acKeyTo, int userId)
        {
            var conn = Context.Database.GetDbConnection();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHE_PosMoveZReportCreate";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", docType));
                // A key limit takes precedence: with acKeyTo given the date is sent as NULL,
                // otherwise dateTo or, when that is absent, the current local time.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateTo", string.IsNullOrEmpty(acKeyTo) ? (dateTo.HasValue ? (object)dateTo : DateTime.Now) : DBNull.Value));
                // Hyphens are stripped from the key, e.g. "A-B-1" becomes "AB1".
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyTo", string.IsNullOrEmpty(acKeyTo) ? string.Empty : acKeyTo.Replace("-", string.Empty)));
                // Clerk is fixed at 0; the Z-report number and date type inputs are declared by
                // type and set to 0 below.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@iClerk", Convert.ToInt32(0)));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nUserId", userId));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nZReportNo2CashReg", SqlDbType.Int));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nZReportDateType", SqlDbType.Int));
                var param = new Microsoft.Data.SqlClient.SqlParameter("@cZReportKey", SqlDbType.NVarChar, 13);
                param.Direction = ParameterDirection.Output;
                command.Parameters.Add(param);
                command.Parameters["@nZReportNo2CashReg"].Value = 0;
                command.Parameters["@nZReportDateType"].Value = 0;
                command.Parameters["@cZReportKey"].Value = "";

                if (command.Connection.State != System.Data.ConnectionState.Open)
                    command.Connection.Open();

                // The output parameter is read only after the reader call; the reader itself is
                // closed unread first.
                command.ExecuteReader().Close();
                // A DBNull output value converts to an empty string here.
                return command.Parameters["@cZReportKey"].Value.ToString();
            }
        }

        /// <summary>
        /// Matches items linked by either the raw or the formatted key whose header has the given
        /// type; the query is deferred and runs when enumerated.
        /// </summary>
        IEnumerable<THeCashRegItem> ICashRegManager.GetItemsByAcKeyAndType(string ackey, string type)
        {
            return Context.THeCashRegItem.Include(i => i.AcKeyNavigation).Where(x => (x.AcLnkKey == ackey || x.AcLnkKey == AcKeyHelper.Format(ackey)) && x.AcKeyNavigation.Actype == type);
        }

        /// <summary>
        /// Reads payments from the table function for both key forms, sending null keys as empty
        /// strings. All listed columns must be non-null, since they are read without null checks.
        /// </summary>
        List<CashRegPayment> ICashRegManager.GetCashRegPayments(string ackey, string formatedAcKey)
        {
            var ret = new List<CashRegPayment>();
            var conn = Context.Database.GetDbConnection();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "select * from dbo.fHE_FindCashRegPayments(@cKey, @cFormatedKey, '')";
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", ackey ?? string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFormatedKey", formatedAcKey ?? string.Empty));

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                var reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        ret.Add(new CashRegPayment
                        {
                            AcKey = reader.GetString(reader.GetOrdinal("acKey")),
                            AnNo = reader.GetInt32(reader.GetOrdinal("anNo")),
                            Name = reader.GetString(reader.GetOrdinal("acName")),
                            LnkKey = reader.GetString(reader.GetOrdinal("acLnkKey")),
                            PayMethod = reader.GetString(reader.GetOrdinal("acPayMethod")),
                            Amount = reader.GetDecimal(reader.GetOrdinal("anAmount")),
                            Acct = reader.GetString(reader.GetOrdinal("acAcct")),
                            Currency = reader.GetString(reader.GetOrdinal("acCurrency")),
                            MoveCurrency = reader.GetString(reader.GetOrdinal("acCurrMove"))
                        });
                    }
                }
                reader.Close();
            }
            return ret;
        }

        /// <summary>
        /// Finds headers the same way as GetItemsByAcKeyAndType and marks them for removal from the
        /// header set; nothing is saved here.
        /// </summary>
        void ICashRegManager.Delete(string ackey, string type)
        {
            DbEntitySet.RemoveRange(Context.THeCashRegItem.Include(i => i.AcKeyNavigation).Where(x => (x.AcLnkKey == ackey || x.AcLnkKey == AcKeyHelper.Format(ackey)) && x.AcKeyNavigation.Actype == type).Select(s => s.AcKeyNavigation));
        }
    }
}

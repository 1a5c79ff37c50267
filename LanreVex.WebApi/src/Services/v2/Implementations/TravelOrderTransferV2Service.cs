/*
 * Moves amounts from other travel orders onto a target travel order. FilterTravelOrders builds SQL
 * from an embedded template plus an optional document-type IN clause and runs it with the
 * request's filters as parameters. It then adds each worker's photo and letter avatar to the rows,
 * looking each distinct worker up once. CreateTransfer works directly on the context's database
 * connection: it creates a session temp table, inserts one marked row per selected item, then
 * calls a stored procedure that receives the target key and the temp table's name. The same
 * connection must be used for all three steps because a #table is visible only to the session that
 * created it.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Resources;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Data.Common;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class TravelOrderTransferV2Service : ITravelOrderTransferV2Service
    {
        private readonly PantheonDbContext _context;
        private readonly IvhrPrsnManager _vhrPrsnManager;

        public TravelOrderTransferV2Service(PantheonDbContext context, IvhrPrsnManager vhrPrsnManager)
        {
            _context = context;
            _vhrPrsnManager = vhrPrsnManager;
        }

        public TravelOrderTransferFilterResponse FilterTravelOrders(TravelOrderTransferFilterRequest request)
        {
            // A null request yields an empty item list rather than an error.
            if (request == null)
            {
                return new TravelOrderTransferFilterResponse { Items = new List<TravelOrderTransferItem>() };
            }

            var sql = BuildFilterQuery(request);

            // Null filter values go to the database as DBNull, so the template sees SQL NULL for
            // any unset bound. Only the source key falls back to an empty string instead.
            var rows = SpCall.WithContext(_context)
                .WithSql(sql)
                .WithParameter("sourceAcKey", request.SourceTravelOrderAcKey ?? string.Empty)
                .WithParameter("acKeyFrom", request.AcKeyFrom ?? (object)DBNull.Value)
                .WithParameter("acKeyTo", request.AcKeyTo ?? (object)DBNull.Value)
                .WithParameter("acWorker", request.AcWorker ?? (object)DBNull.Value)
                .WithParameter("dateFrom", request.DateFrom ?? (object)DBNull.Value)
                .WithParameter("dateTo", request.DateTo ?? (object)DBNull.Value)
                .WithParameter("travelDateFrom", request.TravelDateFrom ?? (object)DBNull.Value)
                .WithParameter("travelDateTo", request.TravelDateTo ?? (object)DBNull.Value)
                .WithParameter("paymentDateFrom", request.PaymentDateFrom ?? (object)DBNull.Value)
                .WithParameter("paymentDateTo", request.PaymentDateTo ?? (object)DBNull.Value)
                .ExecuteScript<VHrTrvlTransferItem>()
                .ToList();

            // Distinct here is case-sensitive, but the lookup dictionary ignores case, so the
            // codes "ab" and "AB" still cause only one worker lookup.
            var workerPhotos = GetWorkerProfilePhotosAndAvatars(
                rows.Select(x => x.AcWorker)
                    .Distinct()
                    .ToList());

            var items = rows.Select(r =>
            {
                // Rows with no worker code, or with a code the lookup could not resolve, get a
                // null photo and a null avatar.
                var (photo, avatar) = !string.IsNullOrEmpty(r.AcWorker) && workerPhotos.TryGetValue(r.AcWorker, out var p)
                    ? p
                    : (null, null);

                // AcMarked becomes true only for the exact value "T"; null or any other flag maps
                // to false.
                return new TravelOrderTransferItem
                {
                    AcKeyView = r.AcKeyView,
                    AcKey = r.AcKey,
                    AcWorker = r.AcWorker,
                    AdDate = r.AdDate,
                    AcCurrency = r.AcCurrency,
                    AnAmount = r.AnAmount,
                    AnPayed = r.AnPayed,
                    AnPrePayed = r.AnPrePayed,
                    AnReturned = r.AnReturned,
                    AnForReturn = r.AnForReturn,
                    AcMarked = r.AcMarked == "T",
                    ProfilePhoto = photo,
                    Avatar = avatar
                };
            })
                .ToList();

            return new TravelOrderTransferFilterResponse { Items = items };
        }

        /// <summary>
        /// Turns the requested document types into an extra filter on G.acDocType. It returns an
        /// empty string when the list is null or holds only null or empty entries. Single quotes
        /// are doubled so each value sits inside an N'...' literal: ["A'B", "C"] gives AND
        /// G.acDocType IN (N'A''B',N'C').
        /// </summary>
        private static string BuildDocTypesInClause(IEnumerable<string> docTypes)
        {
            if (docTypes == null)
            {
                return string.Empty;
            }

            var safe = docTypes
                .Where(d => !string.IsNullOrEmpty(d))
                .Select(d => d.Replace("'", "''", StringComparison.Ordinal))
                .ToList();

            if (safe.Count == 0)
            {
                return string.Empty;
            }

            var inList = string.Join(",", safe.Select(d => "N'" + d + "'"));
            return "AND G.acDocType IN (" + inList + ")";
        }

        /// <summary>
        /// The template goes through string.Format with the IN clause as item {0}. Any other
        /// literal braces in the resource must be doubled, or Format throws FormatException.
        /// </summary>
        private static string BuildFilterQuery(TravelOrderTransferFilterRequest request)
        {
            var template = SqlResourceHelper.GetResourceContent("TravelOrders.TransferFilter");
            return string.Format(template, BuildDocTypesInClause(request.DocTypes));
        }

        /// <summary>
        /// Maps each worker code, compared without regard to case, to a photo and a letter avatar.
        /// Codes that are null, empty or already present are skipped. Unknown workers map to (null,
        /// null), so they are not fetched again.
        /// </summary>
        private Dictionary<string, (string ProfilePhoto, string Avatar)> GetWorkerProfilePhotosAndAvatars(List<string> workerCodes)
        {
            var result = new Dictionary<string, (string, string)>(StringComparer.OrdinalIgnoreCase);
            if (workerCodes == null) return result;

            foreach (var code in workerCodes)
            {
                if (string.IsNullOrEmpty(code) || result.ContainsKey(code))
                    continue;

                var worker = _vhrPrsnManager.GetById(code);
                if (worker == null)
                {
                    result[code] = (null, null);
                    continue;
                }

                var profilePhoto = ImageHelper.GetOptimalSizeImage(worker.AcPicture);
                var avatar = ImageHelper.GetWorkerLetterAvatar(worker.AcWorker, worker.AcName, worker.AcSurname);
                result[code] = (profilePhoto, avatar);
            }

            return result;
        }


        public CreateTravelOrderTransferResponse CreateTransfer(CreateTravelOrderTransferRequest request)
        {
            // Both checks return a failed response with a message instead of throwing, before any
            // database work starts.
            if (request == null || string.IsNullOrEmpty(request.TargetTravelOrderAcKey))
            {
                return new CreateTravelOrderTransferResponse { Success = false, Message = "TargetTravelOrderAcKey is required." };
            }

            if (request.SelectedItems == null || request.SelectedItems.Count == 0)
            {
                return new CreateTravelOrderTransferResponse { Success = false, Message = "At least one selected item is required." };
            }

            var connection = _context.Database.GetDbConnection();
            // The method opens the connection only if it found it closed, and the finally block
            // closes it only in that case. A connection the caller already had open is left open.
            bool wasClosed = connection.State == ConnectionState.Closed;

            if (wasClosed)
            {
                connection.Open();
            }

            try
            {
                using (var createCommand = connection.CreateCommand())
                {
                    createCommand.CommandText = @"
CREATE TABLE #lHR_Trvl2Trvl (
    acKey NVARCHAR(13),
    acCurrency NVARCHAR(3),
    acWorker NVARCHAR(30),
    adDate DATETIME,
    anAmount MONEY,
    anPayed MONEY,
    anPrePayed MONEY,
    anReturned MONEY,
    anForReturn MONEY,
    acMarked CHAR(1)
)";
                    createCommand.ExecuteNonQuery();
                }

                // Items that are null or lack an AcKey are skipped. If every item is skipped, the
                // procedure still runs against an empty table.
                foreach (var item in request.SelectedItems)
                {
                    if (string.IsNullOrEmpty(item?.AcKey))
                    {
                        continue;
                    }

                    using (var insertCommand = connection.CreateCommand())
                    {
                        // acMarked is fixed to 'T' for every inserted row. The other columns come
                        // from the item, with missing values stored as NULL.
                        insertCommand.CommandText = @"
INSERT #lHR_Trvl2Trvl (acKey, acCurrency, acWorker, adDate, anAmount, anPayed, anPrePayed, anReturned, anForReturn, acMarked)
VALUES (@acKey, @acCurrency, @acWorker, @adDate, @anAmount, @anPayed, @anPrePayed, @anReturned, @anForReturn, 'T')";

                        AddParameter(insertCommand, "@acKey", item.AcKey ?? (object)DBNull.Value);
                        AddParameter(insertCommand, "@acCurrency", item.AcCurrency ?? (object)DBNull.Value);
                        AddParameter(insertCommand, "@acWorker", item.AcWorker ?? (object)DBNull.Value);
                        AddParameter(insertCommand, "@adDate", item.AdDate.HasValue ? (object)item.AdDate.Value : DBNull.Value);
                        AddParameter(insertCommand, "@anAmount", item.AnAmount.HasValue ? (object)item.AnAmount.Value : DBNull.Value);
                        AddParameter(insertCommand, "@anPayed", item.AnPayed.HasValue ? (object)item.AnPayed.Value : DBNull.Value);
                        AddParameter(insertCommand, "@anPrePayed", item.AnPrePayed.HasValue ? (object)item.AnPrePayed.Value : DBNull.Value);
                        AddParameter(insertCommand, "@anReturned", item.AnReturned.HasValue ? (object)item.AnReturned.Value : DBNull.Value);
                        AddParameter(insertCommand, "@anForReturn", item.AnForReturn.HasValue ? (object)item.AnForReturn.Value : DBNull.Value);

                        insertCommand.ExecuteNonQuery();
                    }
                }

                using (var spCommand = connection.CreateCommand())
                {
                    spCommand.CommandText = "pHR_TransferTrvl2TrvlReturn";
                    spCommand.CommandType = CommandType.StoredProcedure;

                    // The procedure gets the target travel order key and the name of the temp
                    // table to read. It can resolve that table because it runs in the same
                    // session.
                    AddParameter(spCommand, "@cKljucRet", request.TargetTravelOrderAcKey);
                    AddParameter(spCommand, "@cTabelaPrenos", "#lHR_Trvl2Trvl");

                    spCommand.ExecuteNonQuery();
                }

                return new CreateTravelOrderTransferResponse { Success = true };
            }
            catch (Exception ex)
            {
                // Any exception from table creation, the inserts or the procedure becomes a failed
                // response carrying the exception message.
                return new CreateTravelOrderTransferResponse { Success = false, Message = ex.Message };
            }
            finally
            {
                if (wasClosed && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Null values are sent as DBNull so the provider binds a SQL NULL.
        /// </summary>
        private static void AddParameter(IDbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

    }
}

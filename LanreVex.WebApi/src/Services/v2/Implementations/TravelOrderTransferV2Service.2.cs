/*
 * Finds other travel orders whose prepayments are not fully returned, and moves selected balances
 * onto a target travel order. FilterTravelOrders builds the SQL text with BuildFilterQuery, binds
 * the request's criteria as parameters, runs it through SpCall, and attaches each worker's photo
 * and letter avatar, looked up once per worker code. CreateTransfer writes the chosen rows into a
 * session temporary table on the context's own connection and then calls the
 * pHR_TransferTrvl2TrvlReturn procedure, which reads that table by name. Table creation, the
 * inserts and the procedure call must therefore share one open connection and run in that order.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class TravelOrderTransferV2Service : ITravelOrderTransferV2Service
{
    private readonly PantheonDbContext _context;
    private readonly IvhrPrsnManager _vhrPrsnManager;

    public TravelOrderTransferV2Service(PantheonDbContext context, IvhrPrsnManager vhrPrsnManager)
    {
        _context = context;
        _vhrPrsnManager = vhrPrsnManager;
    }

    /// <summary>
    /// View "Filter map" vHR_Trvl. Returns a list of travel orders with criteria.
    /// </summary>
    public TravelOrderTransferFilterResponse FilterTravelOrders(TravelOrderTransferFilterRequest request)
    {
        // A null request returns an empty item list and does not run the query.
        if (request == null)
        {
            return new TravelOrderTransferFilterResponse { Items = new List<TravelOrderTransferItem>() };
        }

        var sql = BuildFilterQuery(request);

        // Every placeholder in the SQL text is bound here. A null optional criterion becomes
        // DBNull, which the query's "@x IS NULL OR ..." checks treat as no filter. A null source
        // key becomes an empty string instead, because comparing acKey with NULL through <> would
        // never be true and would drop every row.
        var call = SpCall.WithContext(_context)
            .WithSql(sql)
            .WithParameter("sourceAcKey", request.SourceTravelOrderAcKey ?? string.Empty)
            .WithParameter("acKeyFrom", request.AcKeyFrom ?? (object)DBNull.Value)
            .WithParameter("acKeyTo", request.AcKeyTo ?? (object)DBNull.Value)
            .WithParameter("acWorker", request.AcWorker ?? (object)DBNull.Value)
            .WithParameter("dateFrom", (object?)request.DateFrom ?? DBNull.Value)
            .WithParameter("dateTo", (object?)request.DateTo ?? DBNull.Value)
            .WithParameter("travelDateFrom", (object?)request.TravelDateFrom ?? DBNull.Value)
            .WithParameter("travelDateTo", (object?)request.TravelDateTo ?? DBNull.Value)
            .WithParameter("paymentDateFrom", (object?)request.PaymentDateFrom ?? DBNull.Value)
            .WithParameter("paymentDateTo", (object?)request.PaymentDateTo ?? DBNull.Value);

        // Parameter names docType0, docType1, ... are numbered in the same enumeration order as
        // the placeholders BuildFilterQuery wrote, so both must walk DocTypes the same way. An
        // empty list adds neither placeholders nor parameters.
        if (request.DocTypes != null)
        {
            var docTypeIndex = 0;
            foreach (var docType in request.DocTypes)
            {
                call = call.WithParameter("docType" + docTypeIndex++, docType ?? (object)DBNull.Value);
            }
        }

        var data = call
            .ExecuteScript<VHrTrvlTransferItem>()
            .ToList();

        // Distinct is case-sensitive, but GetWorkerProfilePhotosAndAvatars also skips codes
        // already in its case-insensitive dictionary, so each worker is looked up once.
        var workerCodes = data.Select(x => x.AcWorker).Distinct().ToList();
        var workerPhotos = GetWorkerProfilePhotosAndAvatars(workerCodes);

        var items = data.Select(r =>
        {
            // A row with an empty worker code or no dictionary entry gets no photo and no avatar.
            // A worker with no person record is stored as (null, null) and ends up the same.
            var (photo, avatar) = !string.IsNullOrEmpty(r.AcWorker) && workerPhotos.TryGetValue(r.AcWorker, out var pd)
                ? pd
                : (null, null);

            // AcMarked is true only for "T". The query always selects 'F', so every filtered item
            // starts unmarked.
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
        }).ToList();

        return new TravelOrderTransferFilterResponse { Items = items };
    }

    /// <summary>
    /// Returns the fixed filter SQL plus an optional IN list for document types. Only generated
    /// placeholder names are spliced into the text, never request values.
    /// </summary>
    private string BuildFilterQuery(TravelOrderTransferFilterRequest request)
    {
        var docTypesCondition = string.Empty;
        if (request.DocTypes != null && request.DocTypes.Any())
        {
            // With two document types this produces "AND G.acDocType IN (@docType0,@docType1)".
            var valuesList = string.Join(",", request.DocTypes.Select((dt, i) => "@docType" + i));
            docTypesCondition = $"AND G.acDocType IN ({valuesList})";
        }


        // anForReturn is the prepaid amount minus what was returned: for example, 100 prepaid and
        // 30 returned gives 70, and rows where it is 0 are dropped. Because AND binds tighter than
        // OR, the travel-date line passes when both travel dates are null; otherwise the order
        // needs at least one item whose adDateHourFrom falls inside the given bounds.
        var sql = $@"
                SELECT 
                    G.acKeyView,
                    G.acKey,
                    R.acWorker,
                    R.adDate,
                    R.acCurrency,
                    R.anAmount,
                    R.anPayed,
                    R.anPrePayed,
                    R.anReturned,
                    R.anPrePayed - R.anReturned AS anForReturn,
                    CAST('F' AS CHAR(1)) AS acMarked
                FROM vHR_Trvl G
                INNER JOIN vHR_TrvlValueRetSum R ON R.acKey = G.acKey
                WHERE R.anPrePayed - R.anReturned <> 0
                  AND G.acKey <> @sourceAcKey
                  AND (@acKeyFrom IS NULL OR G.acKey >= @acKeyFrom)
                  AND (@acKeyTo IS NULL OR G.acKey <= @acKeyTo)
                  AND (@acWorker IS NULL OR G.acWorker = @acWorker)
                  AND (@dateFrom IS NULL OR G.adDate >= @dateFrom)
                  AND (@dateTo IS NULL OR G.adDate <= @dateTo)
                  AND (@travelDateFrom IS NULL AND @travelDateTo IS NULL OR EXISTS (SELECT 1 FROM tHR_TrvlItem I WHERE I.acKey = G.acKey AND (@travelDateFrom IS NULL OR I.adDateHourFrom >= @travelDateFrom) AND (@travelDateTo IS NULL OR I.adDateHourFrom <= @travelDateTo)))
                  AND (@paymentDateFrom IS NULL OR R.adDate >= @paymentDateFrom)
                  AND (@paymentDateTo IS NULL OR R.adDate <= @paymentDateTo)
                  {docTypesCondition}
                ORDER BY G.acKey, R.acCurrency";

        return sql;
    }

    /// <summary>
    /// Maps each non-empty worker code to its photo and letter avatar, comparing codes without
    /// regard to case. A null list gives an empty dictionary.
    /// </summary>
    private Dictionary<string, (string? Photo, string? Avatar)> GetWorkerProfilePhotosAndAvatars(List<string> workerCodes)
    {
        var result = new Dictionary<string, (string? Photo, string? Avatar)>(StringComparer.OrdinalIgnoreCase);
        if (workerCodes == null)
        {
            return result;
        }

        foreach (var acWorker in workerCodes)
        {
            if (string.IsNullOrEmpty(acWorker) || result.ContainsKey(acWorker))
            {
                continue;
            }

            var prsn = _vhrPrsnManager.GetById(acWorker);

            if (prsn == null)
            {
                // Storing an empty pair means a code with no person record is not fetched again if
                // it repeats in another letter case.
                result[acWorker] = (null, null);
                continue;
            }

            var photo = ImageHelper.GetOptimalSizeImage(prsn.AcPicture);
            var avatar = ImageHelper.GetWorkerLetterAvatar(
                prsn.AcWorker,
                prsn.AcName,
                prsn.AcSurname);

            result[acWorker] = (photo, avatar);
        }

        return result;
    }

    /// <summary>
    /// Executes pHR_TransferTrvl2TrvlReturn for the selected items and the target travel order.
    /// </summary>
    public CreateTravelOrderTransferResponse CreateTransfer(CreateTravelOrderTransferRequest request)
    {
        // Both checks return a failure response instead of throwing, before any database work is
        // done.
        if (request == null || string.IsNullOrEmpty(request.TargetTravelOrderAcKey))
        {
            return new CreateTravelOrderTransferResponse { Success = false, Message = "TargetTravelOrderAcKey is required." };
        }
        if (request.SelectedItems == null || request.SelectedItems.Count == 0)
        {
            return new CreateTravelOrderTransferResponse { Success = false, Message = "At least one selected item is required." };
        }

        // A temporary table exists only for the database session that created it. Every command
        // below is therefore created from this one connection, which is opened here if the context
        // had not already opened it.
        var conn = _context.Database.GetDbConnection();
        var wasClosed = conn.State == ConnectionState.Closed;
        if (wasClosed)
        {
            conn.Open();
        }
        try
        {
            // Create temporary table (same structure as used by the stored procedure)
            using (var cmdCreate = conn.CreateCommand())
            {
                cmdCreate.CommandText = @"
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
                cmdCreate.ExecuteNonQuery();
            }

            foreach (var s in request.SelectedItems)
            {
                // Null items and items without a key are skipped. If all of them are skipped, the
                // procedure still runs against an empty table.
                if (string.IsNullOrEmpty(s?.AcKey))
                {
                    continue;
                }
                using (var cmdInsert = conn.CreateCommand())
                {
                    // The marker column is fixed to 'T' in the statement rather than taken from
                    // the item, so every inserted row reaches the procedure as selected.
                    cmdInsert.CommandText = @"
INSERT #lHR_Trvl2Trvl (acKey, acCurrency, acWorker, adDate, anAmount, anPayed, anPrePayed, anReturned, anForReturn, acMarked)
VALUES (@acKey, @acCurrency, @acWorker, @adDate, @anAmount, @anPayed, @anPrePayed, @anReturned, @anForReturn, 'T')";
                    AddParameter(cmdInsert, "@acKey", s.AcKey ?? (object)DBNull.Value);
                    AddParameter(cmdInsert, "@acCurrency", s.AcCurrency ?? (object)DBNull.Value);
                    AddParameter(cmdInsert, "@acWorker", s.AcWorker ?? (object)DBNull.Value);
                    AddParameter(cmdInsert, "@adDate", s.AdDate != null ? s.AdDate.Value : DBNull.Value);
                    AddParameter(cmdInsert, "@anAmount", s.AnAmount != null ? s.AnAmount.Value : DBNull.Value);
                    AddParameter(cmdInsert, "@anPayed", s.AnPayed != null ? s.AnPayed.Value : DBNull.Value);
                    AddParameter(cmdInsert, "@anPrePayed", s.AnPrePayed != null ? s.AnPrePayed.Value : DBNull.Value);
                    AddParameter(cmdInsert, "@anReturned", s.AnReturned != null ? s.AnReturned.Value : DBNull.Value);
                    AddParameter(cmdInsert, "@anForReturn", s.AnForReturn != null ? s.AnForReturn.Value : DBNull.Value);
                    cmdInsert.ExecuteNonQuery();
                }
            }

            using (var cmd = conn.CreateCommand())
            {
                // Only the target order key and the temporary table's name are passed. The
                // procedure performs the transfer itself, and this method reports only whether it
                // finished without an exception.
                cmd.CommandText = "pHR_TransferTrvl2TrvlReturn";
                cmd.CommandType = CommandType.StoredProcedure;
                AddParameter(cmd, "@cKljucRet", request.TargetTravelOrderAcKey);
                AddParameter(cmd, "@cTabelaPrenos", "#lHR_Trvl2Trvl");
                cmd.ExecuteNonQuery();
            }
            return new CreateTravelOrderTransferResponse { Success = true };
        }
        catch (Exception ex)
        {
            // Any exception, from table creation through the procedure call, becomes a failed
            // response carrying its message instead of propagating to the caller.
            return new CreateTravelOrderTransferResponse { Success = false, Message = ex.Message };
        }
        finally
        {
            // Only a connection this method opened is closed; a connection the context already had
            // open is left open.
            if (wasClosed && conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }

    /// <summary>
    /// A null value becomes DBNull so that the provider sends SQL NULL.
    /// </summary>
    private static void AddParameter(System.Data.IDbCommand command, string name, object value)
    {
        var p = command.CreateParameter();
        p.ParameterName = name;
        p.Value = value ?? DBNull.Value;
        command.Parameters.Add(p);
    }
}

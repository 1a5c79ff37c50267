-- Travel orders other than @sourceAcKey with an advance still to return (prepaid less returned), by
-- currency. Every filter applies only when given, and its bounds are inclusive; the travel date
-- filter needs a leg starting inside the range. The caller formats the text with string.Format and
-- puts its document type condition ("AND G.acDocType IN (...)" or nothing) in the one placeholder.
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
  {0}
ORDER BY G.acKey, R.acCurrency

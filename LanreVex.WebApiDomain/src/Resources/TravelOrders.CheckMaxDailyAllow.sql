-- Daily allowance days still free for leg @anNo of travel order @acKey after @aDayAllowNo more:
-- the calendar days from the first leg's start to the last leg's end, less the days the other legs use.
SELECT @anNo AS Poz,
       CAST(DATEDIFF(day, MIN(I.adDateHourFrom), MAX(I.adDateHourTo)) + 1 AS float)
       - SUM(CASE WHEN I.anNo <> @anNo THEN ISNULL(I.anDayAllowNo, 0) ELSE 0 END)
       - @aDayAllowNo AS Result
FROM tHR_TrvlItem I
WHERE I.acKey = @acKey

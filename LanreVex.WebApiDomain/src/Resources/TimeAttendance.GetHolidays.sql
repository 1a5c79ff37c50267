-- The holiday records of tPA_Calendar (acHolidays = 'T') that match the filters; an empty
-- filter matches all. Legislation is the holiday's canton, or its localization when it has none.
SELECT c.anQId AS Id, c.adDate AS Date, c.acTitle AS HolidayName,
       ISNULL(NULLIF(c.acCanton, ''), c.acHolidayLoc) AS Legislation, c.acReligion AS Religion
FROM tPA_Calendar c
WHERE c.acHolidays = 'T'
  AND (@Year IS NULL OR YEAR(c.adDate) = @Year)
  AND (@Search = '' OR c.acTitle LIKE '%' + @Search + '%')
  AND (@Country = '' OR c.acHolidayLoc = @Country)
  AND (@Legislation = '' OR c.acCanton = @Legislation)
  AND (@Religion = '' OR c.acReligion = @Religion)
ORDER BY c.adDate

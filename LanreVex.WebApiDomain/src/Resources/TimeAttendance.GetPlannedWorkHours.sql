-- The first planned record (calendar 200) of @Worker on the days from @StartDate to @EndDate.
SELECT TOP 1 c.acWorker AS AcWorker, s.acCalendarId AS AcCalendarId, c.adDate AS AdDate,
       c.adDateStart AS AdDateStart, c.adDateEnd AS AdDateEnd, et.acSetOf AS acType2, c.acDept AS acDept,
       hw.acCode AS acWorkHourCode
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
LEFT JOIN tPA_SetCalendarEntryType et ON et.anQId = c.anCalendarEntryTypeQId
LEFT JOIN tHR_SetHourWorkM hw ON hw.anQId = c.anWorkHourCodeQId
WHERE s.acCalendarId = '200'
  AND c.acWorker = @Worker
  AND (@StartDate IS NULL OR c.adDateStart >= CAST(@StartDate AS date))
  AND (@EndDate IS NULL OR c.adDateStart < DATEADD(day, 1, CAST(@EndDate AS date)))
ORDER BY c.adDateStart

-- The open records (no end yet) that start between @DateStart and @DateEnd, of the workers in
-- @Workers (codes separated by ';'; all workers when empty), with their entry type.
SELECT c.anQId AS AnQId, c.acWorker AS AcWorker, c.adDateStart AS AdDateStart, c.adDateEnd AS AdDateEnd,
       et.acSetOf AS AcType2, et.acName AS AcName, et.acIconName AS AcIconName, et.anColorBack AS AnColorBack,
       s.acCalendarId AS AcCalendarId, c.adDate AS AdDate
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
JOIN tPA_SetCalendarEntryType et ON et.anQId = c.anCalendarEntryTypeQId
WHERE c.adDateEnd IS NULL
  AND c.adDateStart >= @DateStart
  AND c.adDateStart < @DateEnd
  AND (@Workers = '' OR CHARINDEX(';' + c.acWorker + ';', ';' + @Workers + ';') > 0)
ORDER BY c.acWorker, c.adDateStart

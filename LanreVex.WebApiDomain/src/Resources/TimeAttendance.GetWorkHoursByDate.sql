-- The closed attendance records (calendar 202) that start on @Date: one row a record.
SELECT c.acWorker AS Worker, c.adDateStart AS TimeStart, c.adDateEnd AS TimeEnd
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
WHERE s.acCalendarId = '202'
  AND c.adDateStart >= @Date
  AND c.adDateStart < DATEADD(day, 1, @Date)
  AND c.adDateEnd IS NOT NULL
ORDER BY c.acWorker, c.adDateStart

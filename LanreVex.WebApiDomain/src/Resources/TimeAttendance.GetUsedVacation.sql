-- The absence days (calendar 201) of @worker in the current year: those before today are used,
-- those from today on are still planned (FreeDays).
SELECT COUNT(DISTINCT CASE WHEN c.adDateStart < CAST(GETDATE() AS date) THEN CAST(c.adDateStart AS date) END) AS UsedDays,
       COUNT(DISTINCT CASE WHEN c.adDateStart >= CAST(GETDATE() AS date) THEN CAST(c.adDateStart AS date) END) AS FreeDays
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
WHERE s.acCalendarId = '201'
  AND c.acWorker = @worker
  AND YEAR(c.adDateStart) = YEAR(GETDATE())

-- The calendar records of tPA_Calendar with their calendar and entry type codes. Each filter
-- that is NULL or empty is left out: @Worker, @AnQId, @Workers (codes separated by ';'), and the
-- start between @StartDate and @EndDate.
SELECT c.acWorker AS AcWorker, c.anQId AS AnQId, c.adDate AS AdDate, c.adDateStart AS AdDateStart,
       c.adDateEnd AS AdDateEnd, c.anCalendarEntryTypeQId AS AnCalendarEntryTypeQId, c.acNote AS AcNote,
       c.acFinished AS AcFinished, c.acStatus AS AcStatus, c.acHolidays AS AcHolidays,
       c.anWorkHourCodeQId AS AnWorkHourCodeQId, s.acCalendarId AS AcCalendarID, et.acSetOf AS AcType2,
       c.acCostDrv AS AcCostDrv, c.acDept AS AcDept, c.adTimeIns AS AdTimeIns, c.anUserIns AS AnUserIns,
       c.adTimeChg AS AdTimeChg, c.anUserChg AS AnUserChg, c.acLocation AS AcLocation
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
LEFT JOIN tPA_SetCalendarEntryType et ON et.anQId = c.anCalendarEntryTypeQId
WHERE (@Worker IS NULL OR @Worker = '' OR c.acWorker = @Worker)
  AND (@AnQId IS NULL OR c.anQId = @AnQId)
  AND (@Workers = '' OR CHARINDEX(';' + c.acWorker + ';', ';' + @Workers + ';') > 0)
  AND (@StartDate IS NULL OR c.adDateStart >= @StartDate)
  AND (@EndDate IS NULL OR c.adDateStart <= @EndDate)
ORDER BY c.adDateStart DESC

-- Adds one time record to tPA_Calendar and returns its new anQId. The calendar, entry type and
-- work hour plan are given by their codes; nDayGroup and cWorkShift are stored nowhere.
SET NOCOUNT ON;

INSERT INTO tPA_Calendar
    (anCalendarQId, anCalendarEntryTypeQId, acWorker, acCostDrv, acDept, acLocation,
     adDate, adDateStart, adDateEnd, acFinished, acHolidays, acEbolID, anYearFrom, acNote, acStatus,
     anWorkHourCodeQId, anAccessEventId, anAccessEventId1, adTimeIns, adTimeChg)
SELECT s.anQId, et.anQId, @cWorker, @cCostDrv, @cDept, @cLocation,
       CAST(@dDateStart AS date), @dDateStart, @dDateEnd, @cFinished, @cHolidays, @cEbolID, @nYearFromUpdate, @cNote, @cStatus,
       hw.anQId, @nAccessEventId, @nAccessEventId1, GETDATE(), GETDATE()
FROM tPA_SetCalendar s
LEFT JOIN tPA_SetCalendarEntryType et ON et.acSetOf = @cType2New
LEFT JOIN tHR_SetHourWorkM hw ON hw.acCode = @cWorkHourCode
WHERE s.acCalendarId = @cCalendarId;

SELECT CAST(SCOPE_IDENTITY() AS int) AS AnQId;

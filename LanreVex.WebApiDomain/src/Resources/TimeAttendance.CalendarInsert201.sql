-- Adds one absence record to tPA_Calendar and returns its new anQId.
SET NOCOUNT ON;

INSERT INTO tPA_Calendar
    (anCalendarQId, anCalendarEntryTypeQId, acWorker, acCostDrv,
     adDate, adDateStart, adDateEnd, acFinished, acHolidays, acEbolID, anYearFrom, acNote, acStatus,
     adTimeIns, adTimeChg)
SELECT s.anQId, et.anQId, @cWorker, @cCostDrv,
       CAST(@dDateStart AS date), @dDateStart, @dDateEnd, @cFinished, @cHolidays, @cEbolID, @nYearFromUpdate, @cNote, @cStatus,
       GETDATE(), GETDATE()
FROM tPA_SetCalendar s
LEFT JOIN tPA_SetCalendarEntryType et ON et.acSetOf = @cType2New
WHERE s.acCalendarId = @cCalendarId;

SELECT CAST(SCOPE_IDENTITY() AS int) AS AnQId;

-- Rewrites the absence record @nQId of tPA_Calendar and returns its anQId.
SET NOCOUNT ON;

UPDATE c
SET anCalendarQId = s.anQId,
    anCalendarEntryTypeQId = et.anQId,
    acWorker = @cWorker,
    acCostDrv = @cCostDrv,
    acDept = @cDept,
    acLocation = @cLocation,
    adDate = CAST(@dDateStart AS date),
    adDateStart = @dDateStart,
    adDateEnd = @dDateEnd,
    acFinished = @cFinished,
    acHolidays = @cHolidays,
    acEbolID = @cEbolID,
    anYearFrom = @nYearFromUpdate,
    acNote = @cNote,
    acStatus = @cStatus,
    anWorkHourCodeQId = hw.anQId,
    adTimeChg = GETDATE()
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.acCalendarId = @cCalendarId
LEFT JOIN tPA_SetCalendarEntryType et ON et.acSetOf = @cType2New
LEFT JOIN tHR_SetHourWorkM hw ON hw.acCode = @cWorkHourCode
WHERE c.anQId = @nQId;

SELECT @nQId AS AnQId;

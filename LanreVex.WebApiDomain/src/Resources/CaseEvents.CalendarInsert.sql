-- Adds a case event to the calendar @cCalendarId (tPA_SetCalendar.acCalendarId) under the task
-- template @cTaskTemplateId (tPA_CalendarTaskTemplate.acId) and returns its anQId
-- (TTmCalendarManager.AddCaseEventRecord); no row when the calendar does not exist. The event is
-- dated by the day of @dDateStart (today when it is null). @cType2New, @cCostDrv, @cDept,
-- @cWorkHourCode, @nDayGroup, @cWorkShift and @nQId name nothing a case event stores and are not
-- used.
DECLARE @Inserted TABLE (anQId int);

INSERT INTO tPA_Calendar (anCalendarQId, anTaskTemplateQId, adDate, adDateStart, adDateEnd, acFinished,
                          acHolidays, acEbolID, anYearFrom, acNote, acStatus, anStatus, anEventType, acTitle,
                          anAccessEventId, anAccessEventId1, anUserIns, adTimeIns, anUserChg, adTimeChg)
OUTPUT inserted.anQId INTO @Inserted
SELECT c.anQId, t.anQId, ISNULL(CAST(@dDateStart AS date), CAST(GETDATE() AS date)), @dDateStart, @dDateEnd, @cFinished,
       @cHolidays, @cEbolID, @nYearFromUpdate, @cNote, @cStatus, @nStatus, @nEventType, @cTitle,
       @nAccessEventId, @nAccessEventId1, @nUserId, GETDATE(), @nUserId, GETDATE()
FROM tPA_SetCalendar c
LEFT JOIN tPA_CalendarTaskTemplate t ON t.acId = @cTaskTemplateId
WHERE c.acCalendarId = @cCalendarId;

SELECT anQId AS AnQId FROM @Inserted;

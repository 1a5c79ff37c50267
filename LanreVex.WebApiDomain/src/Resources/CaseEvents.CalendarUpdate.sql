-- Changes the case event @nQId of tPA_Calendar (TTmCalendarManager.UpdateCaseEventRecord): its
-- calendar (@cCalendarId), task template (@cTaskTemplateId, tPA_CalendarTaskTemplate.acId), times,
-- title, note and states, with @nUserId as the user who changed it; returns @nQId. The event is
-- dated by the day of @dDateStart when it is given. @cType2New, @cCostDrv, @cDept,
-- @cWorkHourCode, @nDayGroup and @cWorkShift name nothing a case event stores and are not used.
UPDATE e
SET anCalendarQId = ISNULL((SELECT c.anQId FROM tPA_SetCalendar c WHERE c.acCalendarId = @cCalendarId), e.anCalendarQId),
    anTaskTemplateQId = (SELECT t.anQId FROM tPA_CalendarTaskTemplate t WHERE t.acId = @cTaskTemplateId),
    adDate = ISNULL(CAST(@dDateStart AS date), e.adDate),
    adDateStart = @dDateStart,
    adDateEnd = @dDateEnd,
    acFinished = @cFinished,
    acHolidays = @cHolidays,
    acEbolID = @cEbolID,
    anYearFrom = @nYearFromUpdate,
    acNote = @cNote,
    acStatus = @cStatus,
    anStatus = @nStatus,
    anEventType = @nEventType,
    acTitle = @cTitle,
    anUserChg = @nUserId,
    adTimeChg = GETDATE()
FROM tPA_Calendar e
WHERE e.anQId = @nQId;

SELECT @nQId AS AnQId;

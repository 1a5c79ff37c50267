-- Changes the document's calendar event @nQId of tPA_Calendar
-- (TmnDocumentManager.UpdateDocumentRecordIntoCalendar): its calendar (@cCalendarId), task template
-- (@cTaskTemplateId, tPA_CalendarTaskTemplate.acId), dates, title, note, states and reminder
-- (@nWarningBefore in @cWarningUM, none when null), with @nUserId as the user who changed it;
-- returns @nQId. @cType2New, @cCostDrv, @cDept, @cWorkHourCode, @nDayGroup and @cWorkShift name
-- nothing a document event stores and are not used.
UPDATE e
SET anCalendarQId = ISNULL((SELECT c.anQId FROM tPA_SetCalendar c WHERE c.acCalendarId = @cCalendarId), e.anCalendarQId),
    anTaskTemplateQId = (SELECT t.anQId FROM tPA_CalendarTaskTemplate t WHERE t.acId = @cTaskTemplateId),
    adDate = @dDate,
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
    abWarning = CASE WHEN @nWarningBefore IS NULL THEN 0 ELSE 1 END,
    anWarningBefore = @nWarningBefore,
    acWarningUM = CASE WHEN @nWarningBefore IS NULL THEN NULL ELSE @cWarningUM END,
    anUserChg = @nUserId,
    adTimeChg = GETDATE()
FROM tPA_Calendar e
WHERE e.anQId = @nQId;

SELECT @nQId AS AnQId;

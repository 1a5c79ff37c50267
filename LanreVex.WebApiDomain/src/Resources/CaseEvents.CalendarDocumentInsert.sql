-- Adds a calendar event for the document @nDocumentQId (tMN_Documents.anQId) to the calendar
-- @cCalendarId (tPA_SetCalendar.acCalendarId) under the task template @cTaskTemplateId
-- (tPA_CalendarTaskTemplate.acId), links the two in tPA_LinkCalendarDocuments and returns the
-- event's anQId (TmnDocumentManager.AddDocumentRecordIntoCalendar); no row when the calendar does
-- not exist. A reminder @nWarningBefore (in @cWarningUM) is set when it is given.
-- @cType2New, @cCostDrv, @cDept, @cWorkHourCode, @nDayGroup, @cWorkShift and @nQId name nothing a
-- document event stores and are not used.
DECLARE @Inserted TABLE (anQId int);

INSERT INTO tPA_Calendar (anCalendarQId, anTaskTemplateQId, adDate, adDateStart, adDateEnd, acFinished,
                          acHolidays, acEbolID, anYearFrom, acNote, acStatus, anStatus, anEventType, acTitle,
                          anAccessEventId, anAccessEventId1, abWarning, anWarningBefore, acWarningUM,
                          anUserIns, adTimeIns, anUserChg, adTimeChg)
OUTPUT inserted.anQId INTO @Inserted
SELECT c.anQId, t.anQId, @dDate, @dDateStart, @dDateEnd, @cFinished,
       @cHolidays, @cEbolID, @nYearFromUpdate, @cNote, @cStatus, @nStatus, @nEventType, @cTitle,
       @nAccessEventId, @nAccessEventId1, CASE WHEN @nWarningBefore IS NULL THEN 0 ELSE 1 END, @nWarningBefore,
       CASE WHEN @nWarningBefore IS NULL THEN NULL ELSE @cWarningUM END,
       @nUserId, GETDATE(), @nUserId, GETDATE()
FROM tPA_SetCalendar c
LEFT JOIN tPA_CalendarTaskTemplate t ON t.acId = @cTaskTemplateId
WHERE c.acCalendarId = @cCalendarId;

INSERT INTO tPA_LinkCalendarDocuments (anCalendarQId, anDocumentsQId, anUserIns, adTimeIns, anUserChg, adTimeChg)
SELECT anQId, @nDocumentQId, @nUserId, GETDATE(), @nUserId, GETDATE()
FROM @Inserted;

SELECT anQId AS AnQId FROM @Inserted;

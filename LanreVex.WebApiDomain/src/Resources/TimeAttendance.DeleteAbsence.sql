-- Deletes the absences of type @AbsenceType in calendar @CalType of the workers in @Workers
-- (codes separated by ';') that lie between @DateStart and @DateEnd.
DELETE c
FROM tPA_Calendar c
JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
JOIN tPA_SetCalendarEntryType et ON et.anQId = c.anCalendarEntryTypeQId
WHERE s.acCalendarId = @CalType
  AND et.acSetOf = @AbsenceType
  AND CHARINDEX(';' + c.acWorker + ';', ';' + @Workers + ';') > 0
  AND c.adDateStart >= @DateStart
  AND c.adDateEnd <= @DateEnd;

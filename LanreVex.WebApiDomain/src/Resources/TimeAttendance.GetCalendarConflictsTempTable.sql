-- The conflicts pHR_GetCalendarConflictsDepts wrote into the temp table of this connection.
SELECT acCalendarID, anQId, adDate, adDateStart, adDateEnd, acType2, acName, acAbsenceType
FROM #lHR_CalendarConflicts

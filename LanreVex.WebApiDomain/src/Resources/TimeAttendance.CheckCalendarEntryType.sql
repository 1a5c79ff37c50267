-- How many calendar records still use the entry type @AcSetOf.
SELECT CAST((SELECT COUNT(*)
             FROM tPA_Calendar c
             JOIN tPA_SetCalendarEntryType et ON et.anQId = c.anCalendarEntryTypeQId
             WHERE et.acSetOf = @AcSetOf)
          + (SELECT COUNT(*) FROM THr_PrsnCalendar WHERE ACTYPE2 = @AcSetOf) AS decimal(19, 4)) AS DecimalValue

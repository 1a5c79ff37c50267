-- The active calendar entry types for a lookup; AbsenceType is the entry type's type when it is
-- one of the absence types (0, 2, 6), else NULL.
SELECT acSetOf AS SetOf, acName AS Name, anQId AS QId,
       CASE WHEN acType IN ('0', '2', '6') THEN acType END AS AbsenceType
FROM tPA_SetCalendarEntryType
WHERE acActive = 'T' AND ISNULL(acSetOf, '') <> ''
ORDER BY acSetOf

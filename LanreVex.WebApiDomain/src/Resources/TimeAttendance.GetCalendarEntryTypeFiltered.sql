-- The calendar entry types that match every filter given; a NULL filter matches all.
SELECT anQId AS AnQid, acType AS AcType, acEt AS AcEt, acWorkFromHome AS AcWorkFromHome,
       acWorkOnHoliday AS AcWorkOnHoliday, acSetOf AS AcSetOf, acName AS AcName,
       anColorBack AS AnColorBack, anColorText AS AnColorText, acOperation AS AcOperation,
       acIconName AS AcIconName, acIcon AS AcIcon, anUserIns AS AnUserIns, adTimeIns AS AdTimeIns,
       anUserChg AS AnUserChg, adTimeChg AS AdTimeChg, anOrder AS AnOrder, acActive AS AcActive
FROM tPA_SetCalendarEntryType
WHERE (@type IS NULL OR acType = @type)
  AND (@workFromHome IS NULL OR acWorkFromHome = @workFromHome)
  AND (@acSetOf IS NULL OR acSetOf = @acSetOf)
  AND (@acSetOfStart IS NULL OR acSetOf LIKE @acSetOfStart + '%')
  AND (@acActive IS NULL OR acActive = @acActive)
ORDER BY anOrder, acSetOf

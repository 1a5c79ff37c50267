-- The calendar entry types of type @type (all of them when @type is empty).
SELECT anQId AS AnQid, acType AS AcType, acEt AS AcEt, acWorkFromHome AS AcWorkFromHome,
       acWorkOnHoliday AS AcWorkOnHoliday, acSetOf AS AcSetOf, acName AS AcName,
       anColorBack AS AnColorBack, anColorText AS AnColorText, acOperation AS AcOperation,
       acIconName AS AcIconName, acIcon AS AcIcon, anUserIns AS AnUserIns, adTimeIns AS AdTimeIns,
       anUserChg AS AnUserChg, adTimeChg AS AdTimeChg, anOrder AS AnOrder, acActive AS AcActive
FROM tPA_SetCalendarEntryType
WHERE (@type IS NULL OR @type = '' OR acType = @type)
ORDER BY anOrder, acSetOf

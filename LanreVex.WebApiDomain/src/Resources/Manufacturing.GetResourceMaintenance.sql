-- The maintenances of the resource maintenance type @ResMaintTypeQId: id, maintainer, report
-- number, begin and end. One SELECT without ORDER BY, since the caller composes over it.
SELECT m.anQId AS [Key],
       m.acMaintainer AS Maintainer,
       m.acReportNo AS ReportNo,
       m.adBegin AS [Begin],
       m.adEnd AS [End]
FROM tHF_ResursMaint m
WHERE m.anMaintTypeQId = @ResMaintTypeQId

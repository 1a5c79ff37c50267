-- Every leader approval request with its absence type name and overtime reason.
SELECT c.anQId, c.acWorker, c.acLeader, c.acType, c.acType2, c.adDateStart, c.adDateEnd, c.acNote,
       c.acStatus, c.adTimeIns, c.anUserIns, c.adTimeChg, c.anUserChg, c.acNoteLeader, c.adClaimTime,
       v.acName AS AbsenceTypeName, sh.acOvertimeReason AS AcOvertimeReason
FROM tHR_CalendarLeaderAppr c
JOIN vHR_CalendarLeaderAppr v ON v.anQId = c.anQId
LEFT JOIN tHR_PrsnSurplusHoursDet sh ON sh.anRequestQId = c.anQId

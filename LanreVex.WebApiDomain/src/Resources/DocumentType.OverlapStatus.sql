-- Copies the statuses of the document type @DocTypeFrom over those of the document type @DocTypeTo
-- (DocTypeManager.CopyStatus with overlap): a status @DocTypeTo has already takes the settings of
-- @DocTypeFrom's, the others are added; @UserId is the user who changed or added them. Statuses
-- only @DocTypeTo has stay as they are.
UPDATE t
SET acName = f.acName,
    acAcctDebit = f.acAcctDebit,
    acAcctCredit = f.acAcctCredit,
    acFinished = f.acFinished,
    acFreeStock = f.acFreeStock,
    acIsIssueAllowdOpenBills = f.acIsIssueAllowdOpenBills,
    acLimitControl = f.acLimitControl,
    acVerified = f.acVerified,
    anUserChg = @UserId,
    adTimeChg = GETDATE()
FROM tPA_SetDocTypeStat t
JOIN tPA_SetDocTypeStat f ON f.acDocType = @DocTypeFrom AND f.acStatus = t.acStatus
WHERE t.acDocType = @DocTypeTo;

INSERT INTO tPA_SetDocTypeStat (acDocType, acStatus, acName, acAcctDebit, acAcctCredit, acFinished, acFreeStock,
                                acIsIssueAllowdOpenBills, acLimitControl, acVerified, anUserIns, adTimeIns,
                                anUserChg, adTimeChg)
SELECT @DocTypeTo, f.acStatus, f.acName, f.acAcctDebit, f.acAcctCredit, f.acFinished, f.acFreeStock,
       f.acIsIssueAllowdOpenBills, f.acLimitControl, f.acVerified, @UserId, GETDATE(), @UserId, GETDATE()
FROM tPA_SetDocTypeStat f
WHERE f.acDocType = @DocTypeFrom
  AND NOT EXISTS (SELECT 1 FROM tPA_SetDocTypeStat t WHERE t.acDocType = @DocTypeTo AND t.acStatus = f.acStatus);

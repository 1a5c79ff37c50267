-- Copies the statuses of the document type @DocTypeFrom to the document type @DocTypeTo
-- (DocTypeManager.CopyStatus): the statuses @DocTypeTo has not yet are added, with @UserId as the
-- user who added them; those it has stay as they are.
INSERT INTO tPA_SetDocTypeStat (acDocType, acStatus, acName, acAcctDebit, acAcctCredit, acFinished, acFreeStock,
                                acIsIssueAllowdOpenBills, acLimitControl, acVerified, anUserIns, adTimeIns,
                                anUserChg, adTimeChg)
SELECT @DocTypeTo, f.acStatus, f.acName, f.acAcctDebit, f.acAcctCredit, f.acFinished, f.acFreeStock,
       f.acIsIssueAllowdOpenBills, f.acLimitControl, f.acVerified, @UserId, GETDATE(), @UserId, GETDATE()
FROM tPA_SetDocTypeStat f
WHERE f.acDocType = @DocTypeFrom
  AND NOT EXISTS (SELECT 1 FROM tPA_SetDocTypeStat t WHERE t.acDocType = @DocTypeTo AND t.acStatus = f.acStatus);

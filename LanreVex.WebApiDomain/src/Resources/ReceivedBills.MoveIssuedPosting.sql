-- Posts the issued document @AcKey: a document whose status its document type marks as confirmed
-- (tPA_SetDocTypeStat.acVerified = 'T', as TheMoveManager reads it) is marked posted (acPosted)
-- and its key returned; otherwise one error row, StatusNotConfirmed (MovePostingCode), and the
-- document stays as it is.
SET NOCOUNT ON;

DECLARE @bConfirmed bit = 0;

SELECT @bConfirmed = 1
FROM tHE_Move m
JOIN tPA_SetDocTypeStat s ON s.acDocType = m.acDocType AND s.acStatus = m.acVerifyStatus
WHERE m.acKey = @AcKey
  AND s.acVerified = 'T';

IF @bConfirmed = 1
    UPDATE tHE_Move
    SET acPosted = 'T'
    WHERE acKey = @AcKey;

SELECT NEWID() AS Uid,
       CASE WHEN @bConfirmed = 1 THEN @AcKey END AS AcKey,
       CAST(NULL AS nvarchar(16)) AS AcIdent,
       CASE WHEN @bConfirmed = 1 THEN NULL ELSE 'StatusNotConfirmed' END AS AcError;

-- The status of the document @AcKey; no row when there is no such document.
SELECT NEWID() AS Uid, m.acVerifyStatus AS AcStatus
FROM tHE_Move m
WHERE m.acKey = @AcKey

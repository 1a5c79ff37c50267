-- The next worker code and registration number for a new employee (ThrPrsnManager.GetAutoIds):
-- the highest numeric acWorker and acRegNo of tHR_Prsn plus one, padded with leading zeros to the
-- width of the widest such code; null when no code of that kind is numeric.
DECLARE @Worker bigint, @WorkerLen int, @RegNo bigint, @RegNoLen int;

SELECT @Worker = MAX(TRY_CAST(acWorker AS bigint)) + 1, @WorkerLen = MAX(LEN(acWorker))
FROM tHR_Prsn
WHERE TRY_CAST(acWorker AS bigint) IS NOT NULL;

SELECT @RegNo = MAX(TRY_CAST(acRegNo AS bigint)) + 1, @RegNoLen = MAX(LEN(acRegNo))
FROM tHR_Prsn
WHERE TRY_CAST(acRegNo AS bigint) IS NOT NULL;

SELECT CASE WHEN LEN(@Worker) >= @WorkerLen THEN CAST(@Worker AS varchar(20))
            ELSE RIGHT(REPLICATE('0', @WorkerLen) + CAST(@Worker AS varchar(20)), @WorkerLen) END AS WorkerId,
       CASE WHEN LEN(@RegNo) >= @RegNoLen THEN CAST(@RegNo AS varchar(20))
            ELSE RIGHT(REPLICATE('0', @RegNoLen) + CAST(@RegNo AS varchar(20)), @RegNoLen) END AS RegNo;

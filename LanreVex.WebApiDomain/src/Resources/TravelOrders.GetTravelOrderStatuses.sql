-- The statuses of every document type of set @DocTypeSetOfTrvl (travel orders).
SELECT S.*
FROM tPA_SetDocTypeStat S
JOIN tPA_SetDocType D ON D.acDocType = S.acDocType
WHERE D.acSetOf = @DocTypeSetOfTrvl
ORDER BY S.acDocType, S.acStatus

-- The pay order document type that the document type of the move @MoveAcKey names; blank or no
-- row when a pay order cannot be made from the move.
SELECT d.acPayOrdDocType AS AcKey
FROM tHE_Move m
JOIN tPA_SetDocType d ON d.acDocType = m.acDocType
WHERE m.acKey = @MoveAcKey
  AND ISNULL(d.acPayOrdDocType, '') <> ''

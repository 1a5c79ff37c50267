-- The documents linked to the move @AcKey (tHE_LinkMoveMove): the linked document with its
-- document type, amount for payment, status and date, the amount the link carries, and the move.
SELECT l.acLnkKey AS AcKey,
       d.acDocType AS AcDocType,
       ISNULL(d.anForPay, 0) AS AmountDoc,
       CAST(ISNULL(l.anFieldNA, 0) AS decimal(19, 4)) AS AmountMove,
       l.acKey AS AcLnkKey,
       d.acVerifyStatus AS AcStatus,
       ISNULL(l.adDate, d.adDate) AS AdDate
FROM tHE_LinkMoveMove l
LEFT JOIN tHE_Move d ON d.acKey = l.acLnkKey
WHERE l.acKey = @AcKey
ORDER BY l.acLnkKey

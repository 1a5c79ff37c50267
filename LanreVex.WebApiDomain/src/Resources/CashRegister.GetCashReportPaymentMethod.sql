-- The cash report by payment method (CashRegisterManager.GetReportPagedResults): the items of
-- the cash register documents dated from @DateFrom to @DateTo, of the subject @SubjectId (all when
-- empty) and the document type @DocType (all when empty), with the payment method (the item's, else
-- the document's) and the clerk; Prejemek is the amount of a receipt (type 'P'), Izdatek of a
-- disbursement (type 'I'). Id only tells the rows apart; the payment method's bank account and the
-- GDPR log id stand in no table the model maps and come back null.
SELECT NEWID() AS Id,
       c.acCurrency,
       c.acKey,
       c.adDate,
       c.acSubject,
       i.acDept,
       i.acCostDrv,
       ISNULL(c.anClerk, 0) AS anClerk,
       c.acType,
       CAST(NULL AS int) AS anQIdGDPRLogS,
       i.anNo,
       i.acAcct,
       i.acName,
       ISNULL(NULLIF(i.acPayMethod, ''), c.acPayMethod) AS acPayMethod,
       i.acLinkDoc,
       ISNULL(i.anAmount, 0) AS anAmount,
       pm.acBank,
       CAST(NULL AS varchar(50)) AS acBnkAcct1,
       pm.acSetOf,
       pm.acName AS NacinPlacNaziv,
       CASE WHEN c.acType = 'P' THEN ISNULL(i.anAmount, 0) ELSE 0 END AS Prejemek,
       CASE WHEN c.acType = 'I' THEN ISNULL(i.anAmount, 0) ELSE 0 END AS Izdatek,
       u.acUserId,
       u.acWorker
FROM tHE_CashReg c
JOIN tHE_CashRegItem i ON i.acKey = c.acKey
LEFT JOIN vHE_SetPayMet pm ON pm.acPayMethod = ISNULL(NULLIF(i.acPayMethod, ''), c.acPayMethod)
LEFT JOIN vPA_SysUsersSelect u ON u.anUserId = c.anClerk
WHERE c.adDate >= @DateFrom
  AND c.adDate < DATEADD(day, 1, @DateTo)
  AND (@SubjectId = '' OR c.acSubject = @SubjectId)
  AND (ISNULL(@DocType, '') = '' OR c.acDocType = @DocType)
ORDER BY NacinPlacNaziv, c.adDate, c.acKey, i.anNo

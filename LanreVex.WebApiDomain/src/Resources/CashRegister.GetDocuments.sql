-- The cash register documents dated from @DateFrom to before @DateTo
-- (CashRegisterManager.GetPagedResults), with their payment method and clerk; StatusText is the
-- caller's text for a confirmed document (status 'P'), @StatusConfirmed, or for an unconfirmed one,
-- @StatusNotConfirmed. Uid only tells the rows apart.
SELECT NEWID() AS Uid,
       c.acKey AS AcKey,
       c.acKeyView AS AcKeyView,
       c.anQId AS Qid,
       c.acDocType AS DocumentType,
       c.acType AS Type,
       c.adDate AS Date,
       c.acSubject AS SubjectId,
       c.acDept AS Department,
       c.acPayMethod AS PaymentMethodId,
       pm.acName AS PaymentMethod,
       ISNULL(c.anValue, 0) AS Value,
       ISNULL(c.anPaid, 0) AS Paid,
       ISNULL(c.anRefund, 0) AS Refund,
       c.acCurrency AS Currency,
       c.acNote AS Note,
       CAST(CASE WHEN c.acLocked = 'T' THEN 1 ELSE 0 END AS bit) AS IsLocked,
       c.acStatus AS Status,
       CASE WHEN c.acStatus = 'P' THEN @StatusConfirmed ELSE @StatusNotConfirmed END AS StatusText,
       ISNULL(c.anDocYear, 0) AS DocumentYear,
       CAST(c.anDocNo AS varchar(20)) AS DocumentNumber,
       ISNULL(c.anClerk, 0) AS ClerkId,
       u.acWorker AS Clerk
FROM tHE_CashReg c
LEFT JOIN vHE_SetPayMet pm ON pm.acPayMethod = c.acPayMethod
LEFT JOIN vPA_SysUsersSelect u ON u.anUserId = c.anClerk
WHERE c.adDate >= @DateFrom
  AND c.adDate < @DateTo

-- The payment orders of travel order @acKey written with the reference document type of its
-- document type (acDocTypeRef, the type CreatePaymentOrderForPaymentOrder uses).
SELECT P.acKey,
       P.acKeyView,
       P.adDate,
       P.adDateDue,
       P.adDateOfAppr,
       P.acPayPurpose2,
       P.anAmount,
       P.acStatus,
       P.acCurrency,
       P.acDocType
FROM vHE_PayOrder P
JOIN tHR_Trvl T ON T.acKey = P.acLnkKey
JOIN tPA_SetDocType D ON D.acDocType = T.acDocType
WHERE P.acLnkKey = @acKey
  AND P.acDocType = D.acDocTypeRef
ORDER BY P.adDate, P.acKey

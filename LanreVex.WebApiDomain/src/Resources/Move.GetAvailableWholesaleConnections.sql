-- The documents that the document @AcKey may still be linked to: those issued to the buyer
-- @SubjectId (the receiver), with the third party @ThirdPartyId when one is given, dated from
-- @DateFrom to @DateTo, other than @AcKey and not linked to it yet (tHE_LinkMoveMove), as
-- TheMoveManager.DocumentsLinkHeaderWiz offers them.
SELECT m.acKey AS AcKey,
       m.acKeyView AS AcKeyView,
       m.adDate AS AdDate,
       m.adDateVAT AS AdDateVAT,
       m.acDept AS AcDept,
       m.acDocType AS AcDocType,
       m.acIssuer AS AcIssuer,
       m.acReceiver AS AcReceiver,
       m.acPrsn3 AS AcPrsn3,
       m.anVAT AS AnVat,
       m.anForPay AS AnForPay,
       m.anValue AS AnValue
FROM tHE_Move m
WHERE m.acKey <> @AcKey
  AND m.acReceiver = @SubjectId
  AND (ISNULL(@ThirdPartyId, '') = '' OR m.acPrsn3 = @ThirdPartyId)
  AND m.adDate >= @DateFrom
  AND m.adDate < DATEADD(day, 1, @DateTo)
  AND NOT EXISTS (SELECT 1 FROM tHE_LinkMoveMove l WHERE l.acKey = @AcKey AND l.acLnkKey = m.acKey)
ORDER BY m.acKey

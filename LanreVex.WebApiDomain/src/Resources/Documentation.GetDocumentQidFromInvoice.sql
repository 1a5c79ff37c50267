-- The documents of the documentation linked to the invoices with keys from @AcKeyFrom to @AcKeyTo
-- (TmnDocumentManager.GetDocumentQidFromInvoice): each invoice's key with a document's anQId.
-- Deleted documents are left out.
SELECT m.acKey AS AcKey,
       l.anDocumentQId AS AnDocumentQId
FROM tHE_Move m
JOIN tMN_LinkMnemoMove l ON l.anMoveQId = m.anQId
JOIN tMN_Documents d ON d.anQId = l.anDocumentQId
WHERE m.acKey BETWEEN @AcKeyFrom AND @AcKeyTo
  AND d.acDeleted = 'F'

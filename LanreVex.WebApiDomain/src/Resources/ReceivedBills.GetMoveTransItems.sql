-- The general ledger lines that the document @AcKey was posted with (tHE_AcctTransItem rows
-- linked to it): journal entry, line, account, debit, credit, link and date.
SELECT t.acKey AS Temeljnica,
       t.anNo AS Zap,
       t.acAcct AS Konto,
       t.anDebit AS Breme,
       t.anCredit AS Dobro,
       t.acLinkDoc AS Veza,
       t.adDateDoc AS Datum
FROM tHE_AcctTransItem t
WHERE t.acLnkKey = @AcKey
ORDER BY t.acKey, t.anNo

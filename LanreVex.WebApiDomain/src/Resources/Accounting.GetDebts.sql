-- The debt structure on @CalcDate: the open items of the subject accounts, per subject, by when
-- they fall due (DebtStructureManager.GetDebts).
-- An open item is the balance of one linked document (acLinkDoc) of a subject on an account, in
-- the journal lines dated up to @CalcDate. @Type 'K' (buyers) counts debit minus credit, 'D'
-- (suppliers) credit minus debit. @Account is a comma-separated list of accounts and @Account2 one
-- more account; @SubjectId is a LIKE pattern ('%' for all); @DocumentTypeIds is a ';'-separated
-- list of document types: an item is kept when one of its lines links to a document of such a
-- type (characters 3 to 6 of acLnkKey), every item when the list is empty. @DueType 1 dates an
-- item by its due date, otherwise by its document date.
-- Due is the amount fallen due by @CalcDate; Period1Amt is what falls due within @Period1Days after
-- it, Period2Amt up to @Period2Days, and so on to Period5Amt; Period6Amt is what falls due later;
-- Period7Amt to Period10Amt stay 0; PeriodSumAmt is the whole open amount. @Status is not used.
SELECT o.acSubject AS AcSubject,
       s.acName2 AS AcSubjectName,
       s.acName3 AS AcSubjectName2,
       SUM(CASE WHEN o.Days <= 0 THEN o.Amount ELSE 0 END) AS Due,
       SUM(CASE WHEN o.Days > 0 AND o.Days <= @Period1Days THEN o.Amount ELSE 0 END) AS Period1Amt,
       SUM(CASE WHEN o.Days > @Period1Days AND o.Days <= @Period2Days THEN o.Amount ELSE 0 END) AS Period2Amt,
       SUM(CASE WHEN o.Days > @Period2Days AND o.Days <= @Period3Days THEN o.Amount ELSE 0 END) AS Period3Amt,
       SUM(CASE WHEN o.Days > @Period3Days AND o.Days <= @Period4Days THEN o.Amount ELSE 0 END) AS Period4Amt,
       SUM(CASE WHEN o.Days > @Period4Days AND o.Days <= @Period5Days THEN o.Amount ELSE 0 END) AS Period5Amt,
       SUM(CASE WHEN o.Days > @Period5Days THEN o.Amount ELSE 0 END) AS Period6Amt,
       CAST(0 AS money) AS Period7Amt,
       CAST(0 AS money) AS Period8Amt,
       CAST(0 AS money) AS Period9Amt,
       CAST(0 AS money) AS Period10Amt,
       SUM(o.Amount) AS PeriodSumAmt
FROM (
    SELECT i.acSubject,
           SUM(CASE WHEN @Type = 'D' THEN ISNULL(i.anCredit, 0) - ISNULL(i.anDebit, 0)
                    ELSE ISNULL(i.anDebit, 0) - ISNULL(i.anCredit, 0) END) AS Amount,
           DATEDIFF(day, @CalcDate, MIN(CASE WHEN @DueType = 1 THEN ISNULL(i.adDateDue, i.adDateDoc)
                                             ELSE i.adDateDoc END)) AS Days
    FROM tHE_AcctTransItem i
    WHERE i.adDateDoc <= @CalcDate
      AND i.acSubject LIKE @SubjectId
      AND (',' + @Account + ',' LIKE '%,' + RTRIM(i.acAcct) + ',%' OR i.acAcct = @Account2)
    GROUP BY i.acSubject, i.acAcct, i.acLinkDoc
    HAVING SUM(ISNULL(i.anDebit, 0) - ISNULL(i.anCredit, 0)) <> 0
       AND (ISNULL(@DocumentTypeIds, '') = ''
            OR MAX(CASE WHEN ';' + @DocumentTypeIds + ';' LIKE '%;' + SUBSTRING(i.acLnkKey, 3, 4) + ';%'
                        THEN 1 ELSE 0 END) = 1)
) o
JOIN tHE_SetSubj s ON s.acSubject = o.acSubject
GROUP BY o.acSubject, s.acName2, s.acName3

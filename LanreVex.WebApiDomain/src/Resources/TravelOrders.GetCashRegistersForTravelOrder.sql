-- The advance cash register documents of travel order @acKey ('<' links); CalcZNESEK is the sum of
-- their items linked to it.
SELECT B.acKey,
       B.adDate,
       B.acKeyView,
       B.anClerk,
       B.anPaid,
       B.acCurrency,
       B.acNote,
       B.acDocType,
       (SELECT SUM(BP.anAmount)
        FROM tHE_CashRegItem BP
        JOIN tHR_LinkTrvlCashRegItem L ON L.acLnkKey = BP.acKey AND L.anLnkNo = BP.anNo
        WHERE BP.acKey = B.acKey AND L.acKey = @acKey AND L.acType = '<') AS CalcZNESEK
FROM vHE_CashReg B
WHERE EXISTS (SELECT 1 FROM tHR_LinkTrvlCashRegItem L
              WHERE L.acLnkKey = B.acKey AND L.acKey = @acKey AND L.acType = '<')
ORDER BY B.adDate, B.acKey

-- The advance paid out to travel order @acKey through the cash register ('<' links), by currency.
SELECT ISNULL(B.acCurrency, '') AS acCurrency, SUM(BP.anAmount) AS anAdvancePayment
FROM tHR_LinkTrvlCashRegItem L
JOIN tHE_CashRegItem BP ON BP.acKey = L.acLnkKey AND BP.anNo = L.anLnkNo
JOIN tHE_CashReg B ON B.acKey = BP.acKey
WHERE L.acKey = @acKey AND L.acType = '<'
GROUP BY ISNULL(B.acCurrency, '')

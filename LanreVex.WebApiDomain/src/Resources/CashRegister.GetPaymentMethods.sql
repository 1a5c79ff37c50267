-- The active payment methods (CashRegisterManager.GetPaymentMethods): code and name.
SELECT acPayMethod AS AcKey,
       acName AS AcKeyView
FROM vHE_SetPayMet
WHERE acActive = 'T'
ORDER BY acName

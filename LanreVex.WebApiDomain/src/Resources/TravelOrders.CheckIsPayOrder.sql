-- A row when a payment order is linked to the travel order @acKey.
SELECT NEWID() AS Id, T.acConfrm
FROM tHR_Trvl T
WHERE T.acKey = @acKey
  AND EXISTS (SELECT 1 FROM tHE_PayOrder P WHERE P.acLnkKey = T.acKey)

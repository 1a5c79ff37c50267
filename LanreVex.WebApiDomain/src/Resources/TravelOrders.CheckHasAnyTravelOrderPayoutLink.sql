-- A row when a final payout cash register item ('>' link) is linked to the travel order @acKey.
SELECT NEWID() AS Id, T.acConfrm
FROM tHR_Trvl T
WHERE T.acKey = @acKey
  AND EXISTS (SELECT 1 FROM tHR_LinkTrvlCashRegItem L WHERE L.acKey = T.acKey AND L.acType = '>')

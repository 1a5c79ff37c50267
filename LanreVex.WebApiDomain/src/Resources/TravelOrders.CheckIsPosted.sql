-- A row when the travel order @acKey is posted: an accounting transaction item links to its key.
SELECT NEWID() AS Id, T.acConfrm
FROM tHR_Trvl T
WHERE T.acKey = @acKey
  AND EXISTS (SELECT 1 FROM tHE_AcctTransItem A WHERE A.acLnkKey = T.acKey)

-- The travel order @acKey with its confirmation flag; the caller counts it as confirmed when acConfrm is 'T'.
SELECT NEWID() AS Id, T.acConfrm
FROM tHR_Trvl T
WHERE T.acKey = @acKey

-- Our company as the debtor of a pay order: its address, its post code and city, and its city.
SELECT ISNULL(s.acAddress, '') AS AcDebitor2,
       LTRIM(RTRIM(ISNULL(s.acPost, '') + ' ' + ISNULL(s.acCity, ''))) AS AcDebitor3,
       s.acCity AS AcCity
FROM tPA_SysParam p
JOIN tHE_SetSubj s ON s.acSubject = p.acOurCompany

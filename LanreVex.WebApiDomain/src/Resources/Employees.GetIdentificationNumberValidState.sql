-- Checks the unique citizen number @cUCN, 13 digits DDMMYYYRRBBBK (ThrPrsnManager
-- .ValidateIdentificationNumber): 'L' when it is not 13 characters long, 'N' when a character is
-- not a digit, 'D' when DDMMYYY is no date (YYY from 900 on is 1900 and later, below 900 is 2000
-- and later), 'C' when K is not the control digit (11 minus the sum of the first twelve digits
-- weighted 7, 6, 5, 4, 3, 2, 7, 6, 5, 4, 3, 2 modulo 11; 11 gives 0, 10 none), else 'T'.
SELECT CASE
           WHEN LEN(ISNULL(@cUCN, '')) <> 13 THEN 'L'
           WHEN @cUCN LIKE '%[^0-9]%' THEN 'N'
           WHEN TRY_CONVERT(date, CAST(u.Year AS varchar(4)) + SUBSTRING(@cUCN, 3, 2) + SUBSTRING(@cUCN, 1, 2), 112) IS NULL THEN 'D'
           WHEN CASE u.Control WHEN 11 THEN 0 ELSE u.Control END <> TRY_CAST(SUBSTRING(@cUCN, 13, 1) AS int) THEN 'C'
           ELSE 'T'
       END AS ValidMessageCode
FROM (SELECT TRY_CAST(SUBSTRING(@cUCN, 5, 3) AS int) + CASE WHEN SUBSTRING(@cUCN, 5, 1) = '9' THEN 1000 ELSE 2000 END AS Year,
             11 - (7 * TRY_CAST(SUBSTRING(@cUCN, 1, 1) AS int) + 6 * TRY_CAST(SUBSTRING(@cUCN, 2, 1) AS int)
                   + 5 * TRY_CAST(SUBSTRING(@cUCN, 3, 1) AS int) + 4 * TRY_CAST(SUBSTRING(@cUCN, 4, 1) AS int)
                   + 3 * TRY_CAST(SUBSTRING(@cUCN, 5, 1) AS int) + 2 * TRY_CAST(SUBSTRING(@cUCN, 6, 1) AS int)
                   + 7 * TRY_CAST(SUBSTRING(@cUCN, 7, 1) AS int) + 6 * TRY_CAST(SUBSTRING(@cUCN, 8, 1) AS int)
                   + 5 * TRY_CAST(SUBSTRING(@cUCN, 9, 1) AS int) + 4 * TRY_CAST(SUBSTRING(@cUCN, 10, 1) AS int)
                   + 3 * TRY_CAST(SUBSTRING(@cUCN, 11, 1) AS int) + 2 * TRY_CAST(SUBSTRING(@cUCN, 12, 1) AS int)) % 11 AS Control) u

-- Checks the VAT number @cVATCode by the rules of its country (ThrPrsnManager.ValidateVAT):
-- IsVatValid is 'T' when it passes, else 'F'. A leading country code of the list below is the
-- country (and is taken out of the number); otherwise @cLocalization is, when it is in the list,
-- and SI when not. HR: 11 digits with the ISO 7064 (11, 10) control digit; RS: 9 or 13 digits;
-- SI, BA, HU, ME: 8 digits, the last 11 minus the first seven weighted 8 to 2 modulo 11 (10 gives
-- 0); MK: 13 digits; IT: 11; CY: 9; BG: 9 or 10; RO: 2 to 10; UA: 10; AT: 8 digits, or U and 8
-- digits. Any other country of the list passes.
SELECT CASE
           WHEN v.Vat IS NULL THEN 'F'
           WHEN v.Country = 'HR' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 11
                                             AND CASE 11 - h.s10 WHEN 10 THEN 0 ELSE 11 - h.s10 END = v.d11 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'RS' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) IN (9, 13) THEN 'T' ELSE 'F' END
           WHEN v.Country IN ('SI', 'BA', 'HU', 'ME') THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 8
                                             AND CASE 11 - v.Sum8 % 11 WHEN 10 THEN 0 ELSE 11 - v.Sum8 % 11 END = v.d8 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'MK' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 13 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'IT' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 11 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'CY' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 9 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'BG' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) IN (9, 10) THEN 'T' ELSE 'F' END
           WHEN v.Country = 'RO' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) BETWEEN 2 AND 10 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'UA' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 10 THEN 'T' ELSE 'F' END
           WHEN v.Country = 'AT' THEN CASE WHEN v.Digits = 1 AND LEN(v.Code) = 8
                                             OR v.Code LIKE 'U[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]' THEN 'T' ELSE 'F' END
           ELSE 'T'
       END AS IsVatValid
FROM (SELECT LTRIM(RTRIM(@cVATCode)) AS Vat) t
OUTER APPLY (SELECT TOP 1 c.Code
             FROM (VALUES (1, 'AT'), (2, 'ATU'), (3, 'BE'), (4, 'BG'), (5, 'HR'), (6, 'CY'), (7, 'CZ'), (8, 'DK'),
                          (9, 'EE'), (10, 'FI'), (11, 'FR'), (12, 'DE'), (13, 'EL'), (14, 'HU'), (15, 'IE'), (16, 'IT'),
                          (17, 'LV'), (18, 'LT'), (19, 'LU'), (20, 'MT'), (21, 'NL'), (22, 'PL'), (23, 'PT'), (24, 'RO'),
                          (25, 'SK'), (26, 'SI'), (27, 'ES'), (28, 'SE'), (29, 'MK'), (30, 'ME'), (31, 'UA'), (32, 'BA'),
                          (33, 'RS')) c(Ord, Code)
             WHERE t.Vat LIKE c.Code + '%'
             ORDER BY c.Ord) p
CROSS APPLY (SELECT CASE WHEN p.Code IS NOT NULL THEN SUBSTRING(t.Vat, LEN(p.Code) + 1, 50) ELSE t.Vat END AS Code) n
CROSS APPLY (SELECT t.Vat,
                    COALESCE(p.Code, CASE WHEN @cLocalization IN ('AT', 'ATU', 'BE', 'BG', 'HR', 'CY', 'CZ', 'DK', 'EE', 'FI',
                                                                  'FR', 'DE', 'EL', 'HU', 'IE', 'IT', 'LV', 'LT', 'LU', 'MT',
                                                                  'NL', 'PL', 'PT', 'RO', 'SK', 'SI', 'ES', 'SE', 'MK', 'ME',
                                                                  'UA', 'BA', 'RS') THEN @cLocalization END, 'SI') AS Country,
                    n.Code,
                    CASE WHEN n.Code NOT LIKE '%[^0-9]%' THEN 1 ELSE 0 END AS Digits,
                    8 * TRY_CAST(SUBSTRING(n.Code, 1, 1) AS int) + 7 * TRY_CAST(SUBSTRING(n.Code, 2, 1) AS int)
                    + 6 * TRY_CAST(SUBSTRING(n.Code, 3, 1) AS int) + 5 * TRY_CAST(SUBSTRING(n.Code, 4, 1) AS int)
                    + 4 * TRY_CAST(SUBSTRING(n.Code, 5, 1) AS int) + 3 * TRY_CAST(SUBSTRING(n.Code, 6, 1) AS int)
                    + 2 * TRY_CAST(SUBSTRING(n.Code, 7, 1) AS int) AS Sum8,
                    TRY_CAST(SUBSTRING(n.Code, 8, 1) AS int) AS d8,
                    TRY_CAST(SUBSTRING(n.Code, 11, 1) AS int) AS d11) v
-- ISO 7064 (11, 10) over the first ten digits, for HR: s = ((s + d) mod 10, 10 for 0) * 2 mod 11,
-- written ((s + d - 1) mod 10 + 1) * 2 mod 11 (s is never 0).
CROSS APPLY (SELECT ((10 + TRY_CAST(SUBSTRING(v.Code, 1, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h1
CROSS APPLY (SELECT ((h1.s + TRY_CAST(SUBSTRING(v.Code, 2, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h2
CROSS APPLY (SELECT ((h2.s + TRY_CAST(SUBSTRING(v.Code, 3, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h3
CROSS APPLY (SELECT ((h3.s + TRY_CAST(SUBSTRING(v.Code, 4, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h4
CROSS APPLY (SELECT ((h4.s + TRY_CAST(SUBSTRING(v.Code, 5, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h5
CROSS APPLY (SELECT ((h5.s + TRY_CAST(SUBSTRING(v.Code, 6, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h6
CROSS APPLY (SELECT ((h6.s + TRY_CAST(SUBSTRING(v.Code, 7, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h7
CROSS APPLY (SELECT ((h7.s + TRY_CAST(SUBSTRING(v.Code, 8, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h8
CROSS APPLY (SELECT ((h8.s + TRY_CAST(SUBSTRING(v.Code, 9, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s) h9
CROSS APPLY (SELECT ((h9.s + TRY_CAST(SUBSTRING(v.Code, 10, 1) AS int) - 1) % 10 + 1) * 2 % 11 AS s10) h

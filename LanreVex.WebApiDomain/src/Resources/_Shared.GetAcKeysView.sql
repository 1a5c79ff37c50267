-- The display form of each document key in @AcKeys (keys joined by ';'), as the document tables
-- hold it in acKeyView.
SELECT m.acKey AS AcKey, m.acKeyView AS AcKeyView
FROM tHE_Move m
WHERE m.acKey IN (SELECT LTRIM(RTRIM(value)) FROM STRING_SPLIT(@AcKeys, ';'))
UNION
SELECT o.acKey AS AcKey, o.acKeyView AS AcKeyView
FROM vHE_Order o
WHERE o.acKey IN (SELECT LTRIM(RTRIM(value)) FROM STRING_SPLIT(@AcKeys, ';'))

-- The exchange rate of @Currency at bank @Bank valid on @Date: the latest rate dated on or before it.
SELECT TOP 1 R.anFXRate AS DecimalValue
FROM tHE_SetFxRate R
WHERE R.acBank = @Bank
  AND R.acCurrency = @Currency
  AND R.adDate <= @Date
ORDER BY R.adDate DESC

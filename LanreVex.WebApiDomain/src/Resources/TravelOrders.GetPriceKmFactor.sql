-- The mileage rate in @currency valid on @adDate: the latest row of the mileage code '0000' dated on or before it.
SELECT TOP 1 K.anQId, K.anPriceTo
FROM tHR_SetTrvlKm K
WHERE K.acDailyAllow = '0000'
  AND K.acCurrency = @currency
  AND K.adDate <= @adDate
ORDER BY K.adDate DESC

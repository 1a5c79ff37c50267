-- The amounts of daily allowance @dailyAllow valid on @dateTimeFrom: its latest row dated on or before it.
-- tHR_SetTrvlDa has no kilometre limit, so anKm is null.
SELECT TOP 1 D.anQId,
       D.acDailyAllow,
       D.adDate,
       D.anPriceTo,
       CAST(NULL AS int) AS anKm,
       D.anPriceAbove,
       D.acCurrency
FROM tHR_SetTrvlDa D
WHERE D.acDailyAllow = @dailyAllow
  AND D.adDate <= @dateTimeFrom
ORDER BY D.adDate DESC

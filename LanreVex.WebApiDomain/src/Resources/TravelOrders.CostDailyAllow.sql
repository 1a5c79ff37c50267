-- The costs of travel order @acKey with the daily allowance days of the leg they belong to.
SELECT NEWID() AS Id,
       E.acKey,
       E.anNo,
       E.anCostNo,
       E.anType,
       E.acNote,
       CAST(E.anPriceCurrency AS float) AS anPriceCurrency,
       E.acCurrency,
       CAST(E.anFXRate AS float) AS anFXRate,
       E.acNotInCurrency,
       E.acName,
       CAST(I.anDayAllowNo AS float) AS anDayAllowNo,
       E.acNotForPayment
FROM vRW_TrvlItemExp E
JOIN tHR_TrvlItem I ON I.acKey = E.acKey AND I.anNo = E.anNo
WHERE E.acKey = @acKey

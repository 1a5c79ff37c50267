-- The transport costs of travel order @acKey (cost types of travel type 0) by leg: from the previous
-- leg's city, or the order's starting place, to the leg's city.
SELECT NEWID() AS ID,
       I.anNo AS AnNo,
       ISNULL(PREV.acCity, T.acPlaceStart) AS acCitySource,
       I.acCity AS acCityDestination,
       E.anType,
       I.acCarRegNo,
       I.acViacle,
       CAST(E.anValue AS float) AS anValue
FROM vRW_TrvlItemExp E
JOIN tHR_TrvlItem I ON I.acKey = E.acKey AND I.anNo = E.anNo
JOIN tHR_Trvl T ON T.acKey = E.acKey
JOIN vHR_TrvlOtherCostTypeActive C ON C.acDocType = T.acDocType AND C.anType = E.anType
OUTER APPLY (SELECT TOP 1 P.acCity
             FROM tHR_TrvlItem P
             WHERE P.acKey = I.acKey AND P.anNo < I.anNo
             ORDER BY P.anNo DESC) PREV
WHERE E.acKey = @acKey
  AND C.anTrvlType = 0

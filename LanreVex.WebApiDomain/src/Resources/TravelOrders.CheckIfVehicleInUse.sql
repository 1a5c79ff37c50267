-- Another travel order with the car @CarRegNo that has a leg overlapping @DateStart to @DateEnd.
SELECT T.acKey AS AcKey
FROM tHR_Trvl T
WHERE T.acKey <> @AcKey
  AND T.acCarRegNo = @CarRegNo
  AND EXISTS (SELECT 1 FROM tHR_TrvlItem I
              WHERE I.acKey = T.acKey
                AND I.adDateHourFrom < @DateEnd
                AND I.adDateHourTo > @DateStart)

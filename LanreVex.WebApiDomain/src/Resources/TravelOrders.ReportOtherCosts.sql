-- The other costs (travel type 1, or none) of travel order @acKey for its report.
SELECT NEWID() AS Id, C.*
FROM vHR_TrvlOtherCostItemValue C
WHERE C.acKey = @acKey
  AND ISNULL(C.anTrvlType, 1) = 1

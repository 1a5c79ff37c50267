-- The transport costs (travel type 0) of travel order @acKey for its report.
SELECT NEWID() AS Id, C.*
FROM vHR_TrvlOtherCostItemValue C
WHERE C.acKey = @acKey
  AND C.anTrvlType = 0

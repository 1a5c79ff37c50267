-- The active cost types of travel order document type @docType.
SELECT C.*
FROM vHR_TrvlOtherCostTypeActive C
WHERE C.acDocType = @docType
ORDER BY C.anType

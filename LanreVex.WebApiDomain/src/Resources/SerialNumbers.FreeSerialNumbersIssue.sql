-- The free serial numbers of the item @Ident in the warehouse @Warehouse that today's stock holds:
-- the rows of vHE_SerialNoFree that pHE_StockSerialNoOnDay has put in #lHE_StockSerialnoOnDay
-- (the caller creates and fills it on the same connection first).
SELECT v.acSerialNo AS AcSerialNo,
       v.acFree AS AcFree,
       v.acIdent AS AcIdent,
       v.acWarehouse AS AcWarehouse,
       v.adDateDue AS AdDateDue,
       v.adTimeChg AS AdTimeChg,
       v.anFree AS AnFree,
       v.anReserved AS AnReserved,
       v.anSeqNo AS AnSeqNo,
       v.anStock AS AnStock
FROM vHE_SerialNoFree v
WHERE v.acIdent = @Ident
  AND v.acWarehouse = @Warehouse
  AND v.acFree = 'Y'
  AND EXISTS (SELECT 1
              FROM #lHE_StockSerialnoOnDay s
              WHERE s.acIdent = v.acIdent AND s.acWarehouse = v.acWarehouse AND s.acSerialNo = v.acSerialNo)
ORDER BY v.adDateDue, v.acSerialNo

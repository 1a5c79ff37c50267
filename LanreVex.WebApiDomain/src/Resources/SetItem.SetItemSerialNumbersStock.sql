-- The stock of each serial number of each item in each warehouse (vHE_SerialNoFree rows with
-- stock), with the item's name, unit, set of items and its serial number entry type.
SELECT v.acIdent AS AcIdent,
       i.acName AS AcName,
       v.acWarehouse AS AcWarehouse,
       v.acSerialNo AS AcSerialNo,
       v.anStock AS AnStock,
       i.acUM AS AcUM,
       i.acSetOfItem AS AcSetOfItem,
       i.acSerialNo AS AcType
FROM vHE_SerialNoFree v
JOIN tHE_SetItem i ON i.acIdent = v.acIdent
WHERE v.anStock <> 0
ORDER BY v.acWarehouse, v.acIdent, v.acSerialNo

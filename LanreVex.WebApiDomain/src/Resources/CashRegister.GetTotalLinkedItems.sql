-- A document that the items of the cash register document @AcKey are linked to
-- (CashRegisterManager.GetLinkedAcKey): its key, or no row when no item is linked.
SELECT TOP 1 i.acLnkKey AS AcKey
FROM tHE_CashRegItem i
WHERE i.acKey = @AcKey
  AND ISNULL(i.acLnkKey, '') <> ''
ORDER BY i.anNo

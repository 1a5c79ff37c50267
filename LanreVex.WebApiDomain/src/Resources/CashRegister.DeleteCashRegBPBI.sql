-- Deletes the cash receipts (@Type 'P') or disbursements ('I') written for the document @AcKey,
-- shown as @AcKeyView (CashRegisterManager.DeleteBPBI, when an order is removed): the items of such
-- cash register documents linked to it, then those documents left without items. Returns the
-- number of items deleted.
DECLARE @Deleted TABLE (acKey varchar(13));

DELETE i
OUTPUT deleted.acKey INTO @Deleted
FROM tHE_CashRegItem i
JOIN tHE_CashReg c ON c.acKey = i.acKey
WHERE c.acType = @Type
  AND (i.acLnkKey = @AcKey OR i.acLinkDoc = @AcKeyView);

DECLARE @Items int = @@ROWCOUNT;

DELETE c
FROM tHE_CashReg c
WHERE c.acKey IN (SELECT acKey FROM @Deleted)
  AND NOT EXISTS (SELECT 1 FROM tHE_CashRegItem i WHERE i.acKey = c.acKey);

SELECT @Items AS TotalItems;

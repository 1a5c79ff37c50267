-- Copies to the part list of @IdentTo the positions of the part list of @IdentFrom whose component
-- @IdentTo does not hold yet, each at its own number moved on by @MaxAnNo.
INSERT INTO tHE_SetProdSt (acIdent, anNo, acIdentChild, anQty, acUM, anWasteQty, anPrcValue, anRebate, anDiscRTPrice,
    acNote, adTimeIns, adTimeChg)
SELECT @IdentTo, @MaxAnNo + p.anNo, p.acIdentChild, p.anQty, p.acUM, p.anWasteQty, p.anPrcValue,
       p.anRebate, p.anDiscRTPrice, p.acNote, GETDATE(), GETDATE()
FROM tHE_SetProdSt p
WHERE p.acIdent = @IdentFrom
  AND NOT EXISTS (SELECT 1 FROM tHE_SetProdSt t WHERE t.acIdent = @IdentTo AND t.acIdentChild = p.acIdentChild);

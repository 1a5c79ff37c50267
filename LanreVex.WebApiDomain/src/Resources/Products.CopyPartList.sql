-- Copies every position of the part list of @IdentFrom to the part list of @IdentTo, each at its
-- own number moved on by @MaxAnNo (the caller passes 0 when the copy overlaps the emptied list).
INSERT INTO tHE_SetProdSt (acIdent, anNo, acIdentChild, anQty, acUM, anWasteQty, anPrcValue, anRebate, anDiscRTPrice,
    acNote, adTimeIns, adTimeChg)
SELECT @IdentTo, @MaxAnNo + p.anNo, p.acIdentChild, p.anQty, p.acUM, p.anWasteQty, p.anPrcValue,
       p.anRebate, p.anDiscRTPrice, p.acNote, GETDATE(), GETDATE()
FROM tHE_SetProdSt p
WHERE p.acIdent = @IdentFrom;

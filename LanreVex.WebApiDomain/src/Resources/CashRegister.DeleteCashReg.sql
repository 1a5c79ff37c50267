-- Deletes the cash register document @AcKey with its items (CashRegisterManager.Delete) and returns
-- the number of documents deleted. @UserId is not used.
DELETE FROM tHE_CashRegItem WHERE acKey = @AcKey;

DELETE FROM tHE_CashReg WHERE acKey = @AcKey;

SELECT @@ROWCOUNT AS TotalItems;

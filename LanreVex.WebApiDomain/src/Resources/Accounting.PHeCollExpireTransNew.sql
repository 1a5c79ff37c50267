-- The items of the subjects fallen due by @DateExpire (VHeGLOutstandingItemManager.GetDueOutstandingItems):
-- the procedure pHE_CollExpireTransNew collects them into a new package, and the script returns
-- that package's id, under which the view vHE_GLOutstandingItems (Accounting.VAccountCard) gives
-- them. @Type 0 collects the buyers' items, 1 the suppliers'; @SubjectId, @Department and @CostDrv
-- are LIKE patterns ('%' for all); @Currency is one currency, all when empty. @Date is not used.
DECLARE @PackageId int;

EXEC pHE_CollExpireTransNew @DateExpire, @Type, @SubjectId, @Department, @CostDrv, @Currency, @PackageId OUTPUT;

SELECT ISNULL(@PackageId, 0) AS PackageId;

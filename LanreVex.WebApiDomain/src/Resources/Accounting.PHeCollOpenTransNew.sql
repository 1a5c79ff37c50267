-- The open items of the subjects on @Date (VHeGLOutstandingItemManager.GetOpenOutstandingItems):
-- the procedure pHE_CollOpenTransNew collects them into a new package, and the script returns that
-- package's id, under which the view vHE_GLOutstandingItems (Accounting.VAccountCard) gives them.
-- @Type 0 collects the buyers' items, 1 the suppliers'; @SubjectId, @Department and @CostDrv are
-- LIKE patterns ('%' for all); @Currency is one currency, all when empty. @DateExpire is not used.
DECLARE @PackageId int;

EXEC pHE_CollOpenTransNew @Date, @Type, @SubjectId, @Department, @CostDrv, @Currency, @PackageId OUTPUT;

SELECT ISNULL(@PackageId, 0) AS PackageId;

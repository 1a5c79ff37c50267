-- The items of travel order @cKey to distribute in @cCurrency: pHR_TrvlCashRegItemPrep fills
-- #lHR_TrvlCashRegItem, which is created here when the connection does not have it yet.
SET NOCOUNT ON;

IF OBJECT_ID('tempdb..#lHR_TrvlCashRegItem') IS NULL
    CREATE TABLE #lHR_TrvlCashRegItem (
        anID int,
        acKey nvarchar(13),
        acSelected char(1),
        acTrvlType nvarchar(10),
        anTypeExp int,
        anValue money,
        anPayedCRAll money,
        anValueForPay money
    );

EXEC pHR_TrvlCashRegItemPrep
    @cKey = @cKey,
    @cCurrency = @cCurrency,
    @nPayOrderValue = @nPayOrderValue,
    @cKeyPayOrder = NULL,
    @cFgn = @cFgn,
    @dDate = @dDate;

SELECT anID, acKey, acSelected, acTrvlType, anTypeExp, anValue, anPayedCRAll, anValueForPay
FROM #lHR_TrvlCashRegItem
ORDER BY anID;

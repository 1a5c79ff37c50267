-- Fills the temporary table #lHE_OrderItemStorno (the caller creates it on the same connection and
-- reads it after) with the lines of the order @AcKey that a cancellation can take: every line
-- with its item, name, quantity, price and retail price. Returns the number of lines.
SET NOCOUNT ON;

INSERT INTO #lHE_OrderItemStorno (acKey, anNo, acIdent, acName, anQty, anPrice, anRTPrice)
SELECT i.acKey, i.anNo, i.acIdent, i.acName, i.anQty, i.anPrice, ISNULL(i.anRTPrice, 0)
FROM tHE_OrderItem i
WHERE i.acKey = @AcKey
ORDER BY i.anNo;

SELECT COUNT(*) AS TotalItems
FROM #lHE_OrderItemStorno
WHERE acKey = @AcKey;

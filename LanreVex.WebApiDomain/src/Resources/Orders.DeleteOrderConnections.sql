-- Removes the records linked to the lines of the order @AcKey before the order is deleted, as
-- TheOrderItemManager.DeleteOrderItemConnections does for one line: surcharges, production
-- steps, dispatch list, production links and the lines' serial numbers (the caller has removed the
-- stock reservations already).
DELETE FROM tHE_OrderSurrCh WHERE acKey = @AcKey;
DELETE FROM tHE_OrderPrSt WHERE acKey = @AcKey;
DELETE FROM tHE_OrderDispList WHERE acKey = @AcKey;
DELETE FROM tHE_LinkOrderItemProdSt WHERE acKey = @AcKey;
DELETE FROM tHE_OrderItemSerialNo WHERE acKey = @AcKey;

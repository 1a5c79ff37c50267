-- Changes the quantity, package quantity and due date (@dateDueNew, yyyyMMdd) of the serial number
-- @serialNo with the due date @dateDue (yyyyMMdd) on the document line @acKey, @anNo, stamped with
-- the user @userId.
UPDATE tHE_MoveItemSerialNo
SET anQty = @qty,
    anPackQty = @packQty,
    adDateDue = CAST(@dateDueNew AS datetime),
    adTimeChg = GETDATE(),
    anUserChg = @userId
WHERE acKey = @acKey
  AND anNo = @anNo
  AND acSerialNo = @serialNo
  AND adDateDue = CAST(@dateDue AS datetime);

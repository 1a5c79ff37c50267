-- The cash receipt kinds for receipts (CashRegisterManager.GetCashReceipts, any type but 'I').
SELECT acCashReceipt, acAcct, acDept, acCostDrv, acIsIN, acIsOUT, adTimeChg, adTimeIns, anUserChg,
       anUserIns, anQId
FROM tHE_SetCashReceipt
WHERE acIsIN = 'T'
ORDER BY acCashReceipt

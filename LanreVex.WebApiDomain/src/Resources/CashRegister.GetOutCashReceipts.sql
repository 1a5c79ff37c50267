-- The cash receipt kinds for disbursements (CashRegisterManager.GetCashReceipts, type 'I').
SELECT acCashReceipt, acAcct, acDept, acCostDrv, acIsIN, acIsOUT, adTimeChg, adTimeIns, anUserChg,
       anUserIns, anQId
FROM tHE_SetCashReceipt
WHERE acIsOUT = 'T'
ORDER BY acCashReceipt

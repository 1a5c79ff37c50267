-- The items of cash register document @acKey that are linked to travel order @POTNALKLJUC.
SELECT BP.acKey,
       BP.anNo,
       BP.acName,
       BP.acPayMethod,
       BP.acDept,
       BP.acCostDrv,
       BP.anAmount,
       BP.acAcct,
       BP.acTrvlType,
       BP.acLnkKey,
       V.acKeyView AS acLnkKeyView,
       BP.anUserIns,
       BP.adTimeIns,
       BP.anUserChg,
       BP.adTimeChg
FROM tHE_CashRegItem BP
LEFT JOIN vRW_Trvl V ON V.acKey = BP.acLnkKey
WHERE BP.acKey = @acKey
  AND EXISTS (SELECT 1 FROM tHR_LinkTrvlCashRegItem L
              WHERE L.acKey = @POTNALKLJUC AND L.acLnkKey = BP.acKey AND L.anLnkNo = BP.anNo)
ORDER BY BP.anNo

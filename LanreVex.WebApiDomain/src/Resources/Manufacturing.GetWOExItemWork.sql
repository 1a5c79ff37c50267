-- The work recorded (tHF_WOExItemWork) on the work orders of a hierarchy: the order @ParentWOKey
-- (or @WOKey when no parent is given) at level 0 and the orders under it (tHF_WOEx.acParentWO),
-- one level deeper each. Each row gives the order and its product, the operation and its name, the
-- worker, the good, planned, scrap and repair quantities and the hold-up time.
WITH wo (acKey, anLevel) AS (
    SELECT w.acKey, 0
    FROM tHF_WOEx w
    WHERE w.acKey = ISNULL(NULLIF(@ParentWOKey, ''), @WOKey)
    UNION ALL
    SELECT c.acKey, p.anLevel + 1
    FROM tHF_WOEx c
    JOIN wo p ON c.acParentWO = p.acKey
    WHERE c.acKey <> p.acKey
)
SELECT k.acKey AS AcKey,
       k.anNo AS AnNo,
       k.acWorker AS AcWorker,
       w.acIdent AS AcIdent,
       CAST(k.anQty AS decimal(19, 6)) AS AnGoodQty,
       CAST(k.anPlanQty AS decimal(19, 6)) AS AnPlanQty,
       CAST(k.anScrapPcs AS decimal(19, 6)) AS AnScrapQty,
       CAST(k.anRepairQty AS float) AS AnRepairQty,
       CAST(k.anHoldUp AS decimal(19, 6)) AS AnHoldUpTime,
       wo.anLevel AS AnLevel,
       w.acKeyView AS AcKeyView,
       s.acName AS AcName,
       i.acIdent AS AcOper,
       i.acDescr AS AcOperName
FROM wo
JOIN tHF_WOEx w ON w.acKey = wo.acKey
JOIN tHF_WOExItemWork k ON k.acKey = wo.acKey
LEFT JOIN tHF_WOExItem i ON i.acKey = k.acKey AND i.anNo = k.anNo
LEFT JOIN tHE_SetItem s ON s.acIdent = w.acIdent
ORDER BY wo.anLevel, k.acKey, k.anNo, k.adDate

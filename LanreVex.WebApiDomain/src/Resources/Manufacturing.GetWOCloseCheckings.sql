-- The lines of the work order @WOKey to check before it is closed: each item with its planned and
-- recorded quantity, scrap and waste, the item's type and whether the order's receiving is
-- finished. Only a work order of the production types @WOProdType covers (SE: X and S, MF: X and
-- M, as ProductionType.ToProdWOTypes maps them).
SELECT i.acIdent AS AcIdent,
       i.acDescr AS AcDescr,
       w.acReceiveFinished AS AcReceiveFinished,
       i.acKey AS AcKey,
       i.anNo AS AnNo,
       CAST(i.anVariant AS int) AS AnVariant,
       CAST(ISNULL(i.anPlanQty, 0) AS float) AS AnPlanQty,
       CAST(ISNULL(i.anQty, 0) AS float) AS AnQty,
       CAST(ISNULL(i.anPlanScrapQty, 0) AS float) AS AnPlanScrapQty,
       CAST(ISNULL(i.anScrapQty, 0) AS float) AS AnScrapQty,
       CAST(ISNULL(i.anPlanWasteQty, 0) AS float) AS AnPlanWasteQty,
       CAST(ISNULL(i.anWasteQty, 0) AS float) AS AnWasteQty,
       t.acType AS AcType
FROM tHF_WOExItem i
JOIN tHF_WOEx w ON w.acKey = i.acKey
LEFT JOIN tHE_SetItem s ON s.acIdent = i.acIdent
LEFT JOIN tHE_SetItemType t ON t.acSetOfItem = s.acSetOfItem
WHERE i.acKey = @WOKey
  AND w.acProdWOType IN ('X', CASE @WOProdType WHEN 'SE' THEN 'S' WHEN 'MF' THEN 'M' END)
ORDER BY i.anNo

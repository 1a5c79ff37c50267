-- The subjects' prices of the item @AcIdent valid today (vHE_SetSubjPriceItemExtToday), with the
-- item's name. One SELECT without ORDER BY, since the caller composes over it.
SELECT p.anQId AS AnQid,
       p.acSubject AS AcSubject,
       p.acIdent AS AcIdent,
       p.acInvoInOut AS AcInvoInOut,
       p.adDateStart AS AdDateStart,
       p.adDateEnd AS AdDateEnd,
       p.acType AS AcType,
       CAST(p.anPrice AS decimal(19, 6)) AS AnPrice,
       CAST(p.anSalePrice AS decimal(19, 6)) AS AnSalePrice,
       CAST(p.anRebate AS decimal(19, 6)) AS AnRebate,
       CAST(p.anRebate2 AS decimal(19, 6)) AS AnRebate2,
       CAST(p.anRebate3 AS decimal(19, 6)) AS AnRebate3,
       p.acSetOf AS AcSetOf,
       p.acCurrency AS AcCurrency,
       p.acFormula AS AcFormula,
       p.anDeliveryDeadline AS AnDeliveryDeadline,
       p.anPaymentDeadline AS AnPaymentDeadline,
       i.acName AS ItemName,
       p.acCode AS AcCode,
       p.acDocKey AS AcDocKey,
       p.acDocKeyView AS AcDocKeyView,
       p.acAcctCost AS AcAcctCost,
       p.acNote AS AcNote
FROM vHE_SetSubjPriceItemExtToday p
LEFT JOIN tHE_SetItem i ON i.acIdent = p.acIdent
WHERE p.acIdent = @AcIdent

-- The collected outstanding items of every package (VHeGLOutstandingItemManager): the caller keeps
-- the rows of the package that Accounting.PHeCollOpenTransNew or PHeCollExpireTransNew returned.
SELECT v.*
FROM vHE_GLOutstandingItems v

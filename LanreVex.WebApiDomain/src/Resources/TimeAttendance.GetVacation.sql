-- The leave balance of @worker for @year: the days granted in all, used, and still free.
SELECT v.anQId AS AnQId,
       CAST(ISNULL(v.anSkupaj_NEW, 0) AS int) AS AllowedLeave,
       CAST(ISNULL(v.anSkupaj_NEW, 0) - ISNULL(v.anSkupajFree_NEW, 0) AS int) AS UsedLeave,
       CAST(v.anSkupajFree_NEW AS int) AS RemainingLeave
FROM vHR_PrsnVacation v
WHERE v.acWorker = @worker AND v.anYear = @year

-- The leaders of @Worker's last active job (the open job inserted last), with their names.
SELECT g.anQId, g.acWorkerGroup, g.acWorker, g.anId, g.acWorkerDest, g.anUserIns, g.adTimeIns,
       g.anUserChg, g.adTimeChg, g.acName, g.acSurName
FROM vHR_PrsnWorkerGroup g
WHERE g.acWorker = @Worker
  AND g.anId = (SELECT TOP 1 j.anId
                FROM tHR_PrsnJob j
                WHERE j.acWorker = @Worker AND (j.adDateEnd IS NULL OR j.adDateEnd > GETDATE())
                ORDER BY j.adTimeIns DESC)

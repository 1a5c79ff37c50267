-- The workers whose job valid on @date has @worker as leader.
SELECT P.*
FROM vHR_PrsnAutho P
WHERE EXISTS (SELECT 1 FROM tHR_PrsnJob J
              WHERE J.acWorker = P.acWorker
                AND J.acLeader = @worker
                AND (J.adDate IS NULL OR J.adDate <= @date)
                AND (J.adDateEnd IS NULL OR J.adDateEnd >= @date))

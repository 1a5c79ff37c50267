-- The team of the leader @worker (VhrPrsnManager.GetLeaderWorkersLookupItems and the employee
-- filter for a leader): the leader and the employees whose jobs name @worker as a leader
-- (tHR_PrsnWorkerGroup, group 'LEADER'), as rows of vHR_PrsnAutho. @userId is not used.
SELECT p.*
FROM vHR_PrsnAutho p
WHERE p.acWorker = @worker
   OR EXISTS (SELECT 1
              FROM tHR_PrsnWorkerGroup g
              WHERE g.acWorker = p.acWorker
                AND g.acWorkerDest = @worker
                AND g.acWorkerGroup = 'LEADER')

-- The records of THr_PrsnCalendar that start from @DateStart up to (not including) @DateEnd, of
-- the workers the user may see (vHR_PrsnCalendarAutho), filtered by the lists @SelectedWorkers,
-- @AcActive (the worker's active flag) and @WorkerStatuses (codes separated by ';'; an empty list
-- keeps all). Times are in minutes; the plan of a day is its records in calendar 200.
SELECT NEWID() AS ID, pc.anQId AS AnQId, pc.ACCODE AS AcWorker, a.acName AS AcFirstName,
       a.acSurname AS AcLastName, a.acDept AS AcWorkerDept, a.acJob AS AcJob,
       pc.ACCALENDARID AS AcCalendarId, pc.ACDEPT AS AcCalendarDept, pc.ACCOSTDRV AS AcCostDrv,
       pc.ACTYPE2 AS AcTypeCode, et.acName AS AcTypeName, pc.ADDATESTART AS AdDateStart,
       pc.ADDATEEND AS AdDateEnd, pc.acNote AS AcNote, ISNULL(et.anColorBack, -1) AS anColorBack,
       et.acIconName AS acIconName,
       ISNULL(DATEDIFF(minute, pc.ADDATESTART, pc.ADDATEEND), 0) AS AnActualTimeMin,
       ISNULL(pl.nMin, 0) AS AnPlannedForDayTimeMin,
       ISNULL(DATEDIFF(minute, pc.ADDATESTART, pc.ADDATEEND), 0) AS AnConsideredTimeMin,
       ISNULL(DATEDIFF(minute, pc.ADDATESTART, pc.ADDATEEND), 0) - ISNULL(pl.nMin, 0) AS AnSaldo,
       cur.ACTYPE2 AS AcCurrentStatusCode, curEt.acName AS AcCurrentStatusName, et.acEt AS AcET,
       pl.dStart AS AdDateStartPlan, pl.dEnd AS AdDateEndPlan,
       ROW_NUMBER() OVER (PARTITION BY pc.ACCODE, CAST(pc.ADDATESTART AS date) ORDER BY pc.ADDATESTART) AS AnRowInDay,
       CAST(NULL AS nvarchar(50)) AS AcLocation
FROM THr_PrsnCalendar pc
JOIN vHR_PrsnCalendarAutho a ON a.acWorker = pc.ACCODE
LEFT JOIN tPA_SetCalendarEntryType et ON et.acSetOf = pc.ACTYPE2
OUTER APPLY (
    SELECT SUM(DATEDIFF(minute, p.ADDATESTART, p.ADDATEEND)) AS nMin, MIN(p.ADDATESTART) AS dStart, MAX(p.ADDATEEND) AS dEnd
    FROM THr_PrsnCalendar p
    WHERE p.ACCODE = pc.ACCODE AND p.ACCALENDARID = '200'
      AND CAST(p.ADDATESTART AS date) = CAST(pc.ADDATESTART AS date)) pl
OUTER APPLY (
    SELECT TOP 1 o.ACTYPE2
    FROM THr_PrsnCalendar o
    WHERE o.ACCODE = pc.ACCODE AND o.ADDATESTART IS NOT NULL AND o.ADDATEEND IS NULL
    ORDER BY o.ADDATESTART DESC) cur
LEFT JOIN tPA_SetCalendarEntryType curEt ON curEt.acSetOf = cur.ACTYPE2
WHERE pc.ADDATESTART >= @DateStart
  AND pc.ADDATESTART < @DateEnd
  AND (@SelectedWorkers = '' OR CHARINDEX(';' + pc.ACCODE + ';', ';' + @SelectedWorkers + ';') > 0)
  AND (@AcActive = '' OR CHARINDEX(';' + a.acActive + ';', ';' + @AcActive + ';') > 0)
  AND (@WorkerStatuses = '' OR EXISTS (
        SELECT 1 FROM tHR_PrsnStatus st
        WHERE st.acWorker = pc.ACCODE AND CHARINDEX(';' + st.acStatus + ';', ';' + @WorkerStatuses + ';') > 0))

-- The calendar totals of @cWorker for the days from @dDateFrom to @dDateTo, in minutes and as
-- h:mm text: planned (calendar 200), actual (202), absence (201), their total, the balance
-- against the plan and the overtime (a positive balance).
SELECT p.acWorker AS AcWorker, p.anQId AS AnQid,
       t.dStartPlan AS AdDateStartPlan, t.dEndPlan AS AdDateEndPlan,
       t.nPlan AS AnLengthPlanMin, t.nActual AS AnLengthActualMin, n.nTotal AS AnLengthTotalMin,
       t.nAbsence AS AnAbsenceTotalMin, n.nOvertime AS AnOvertimeMin, n.nSaldo AS AnSaldoMin,
       CAST(t.nPlan / 60 AS varchar(10)) + ':' + RIGHT('0' + CAST(t.nPlan % 60 AS varchar(2)), 2) AS AcTotalPlan,
       CAST(n.nTotal / 60 AS varchar(10)) + ':' + RIGHT('0' + CAST(n.nTotal % 60 AS varchar(2)), 2) AS AcTotal,
       CAST(t.nActual / 60 AS varchar(10)) + ':' + RIGHT('0' + CAST(t.nActual % 60 AS varchar(2)), 2) AS AcTotalValid,
       CAST(t.nAbsence / 60 AS varchar(10)) + ':' + RIGHT('0' + CAST(t.nAbsence % 60 AS varchar(2)), 2) AS AcTotalAbsence,
       CAST(n.nOvertime / 60 AS varchar(10)) + ':' + RIGHT('0' + CAST(n.nOvertime % 60 AS varchar(2)), 2) AS AcOvertime,
       CASE WHEN n.nSaldo < 0 THEN '-' ELSE '' END + CAST(ABS(n.nSaldo) / 60 AS varchar(10)) + ':'
           + RIGHT('0' + CAST(ABS(n.nSaldo) % 60 AS varchar(2)), 2) AS AcSaldo
FROM tHR_Prsn p
CROSS APPLY (
    SELECT MIN(CASE WHEN s.acCalendarId = '200' THEN c.adDateStart END) AS dStartPlan,
           MAX(CASE WHEN s.acCalendarId = '200' THEN c.adDateEnd END) AS dEndPlan,
           ISNULL(SUM(CASE WHEN s.acCalendarId = '200' THEN DATEDIFF(minute, c.adDateStart, c.adDateEnd) END), 0) AS nPlan,
           ISNULL(SUM(CASE WHEN s.acCalendarId = '202' THEN DATEDIFF(minute, c.adDateStart, c.adDateEnd) END), 0) AS nActual,
           ISNULL(SUM(CASE WHEN s.acCalendarId = '201' THEN DATEDIFF(minute, c.adDateStart, c.adDateEnd) END), 0) AS nAbsence
    FROM tPA_Calendar c
    JOIN tPA_SetCalendar s ON s.anQId = c.anCalendarQId
    WHERE c.acWorker = p.acWorker
      AND c.adDateStart >= @dDateFrom
      AND c.adDateStart < DATEADD(day, 1, @dDateTo)
      AND c.adDateEnd IS NOT NULL) t
CROSS APPLY (
    SELECT t.nActual + t.nAbsence AS nTotal,
           t.nActual + t.nAbsence - t.nPlan AS nSaldo,
           CASE WHEN t.nActual + t.nAbsence > t.nPlan THEN t.nActual + t.nAbsence - t.nPlan ELSE 0 END AS nOvertime) n
WHERE p.acWorker = @cWorker

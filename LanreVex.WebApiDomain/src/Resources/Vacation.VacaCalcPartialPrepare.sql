-- What the proportional vacation of the worker @cWorker in the year @nYear rests on: the entry and
-- exit dates of the employment as at the year's end (@bIsDateEnd) or as at @dDateCalcLOS, the
-- date the worker is employed to (tHR_Prsn), the months of the year employed, and 'T' when that is
-- less than the whole year. pHR_VacaCalc then reads such rows from #lHR_PrsnVacationPartial.
SET NOCOUNT ON;

DECLARE @dYearBegin datetime = DATEFROMPARTS(@nYear, 1, 1);
DECLARE @dYearEnd datetime = DATEFROMPARTS(@nYear, 12, 31);
DECLARE @dDate datetime = CASE WHEN @bIsDateEnd = 1 THEN @dYearEnd ELSE @dDateCalcLOS END;
DECLARE @dEnter datetime = dbo.fHR_GetERDateEnter(@cWorker, @dDate);
DECLARE @dExit datetime = dbo.fHR_GetERDateExit(@cWorker, @dDate);
DECLARE @dEmployedTo datetime = (SELECT p.adEmployedTo FROM tHR_Prsn p WHERE p.acWorker = @cWorker);
DECLARE @dFrom datetime = CASE WHEN @dEnter > @dYearBegin THEN @dEnter ELSE @dYearBegin END;
DECLARE @dTo datetime = @dYearEnd;

IF @dExit IS NOT NULL AND @dExit < @dTo SET @dTo = @dExit;
IF @dEmployedTo IS NOT NULL AND @dEmployedTo < @dTo SET @dTo = @dEmployedTo;

DECLARE @nMonths int = CASE WHEN @dTo < @dFrom THEN 0 ELSE DATEDIFF(month, @dFrom, @dTo) + 1 END;

SELECT @cWorker AS AcWorker,
       @dEnter AS AdDateEnter,
       @dExit AS AdDateExit,
       @nMonths AS AnMonths,
       @dEmployedTo AS AdEmployedTo,
       CASE WHEN @nMonths < 12 THEN 'T' ELSE 'F' END AS AcPartialCalc
WHERE @dEnter IS NOT NULL;

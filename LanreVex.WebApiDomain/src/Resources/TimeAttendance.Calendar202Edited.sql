-- Marks the attendance record @nQId as edited by hand: anEditedTime takes its length in minutes.
UPDATE tPA_Calendar
SET anEditedTime = DATEDIFF(minute, adDateStart, adDateEnd),
    adTimeChg = GETDATE()
WHERE anQId = @nQId;

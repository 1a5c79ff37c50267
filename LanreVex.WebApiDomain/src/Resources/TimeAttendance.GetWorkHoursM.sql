-- The hour work plans, each shift type code 1 to 5 shown as the name the caller passes for it.
SELECT m.anQId AS AnQid, m.acCode AS AcCode,
       CASE m.acShiftType
           WHEN '1' THEN @ShiftType1
           WHEN '2' THEN @ShiftType2
           WHEN '3' THEN @ShiftType3
           WHEN '4' THEN @ShiftType4
           WHEN '5' THEN @ShiftType5
           ELSE m.acShiftType
       END AS ShiftType,
       m.acEtBefore AS AcEtBefore, m.acEtAfter AS AcEtAfter
FROM tHR_SetHourWorkM m

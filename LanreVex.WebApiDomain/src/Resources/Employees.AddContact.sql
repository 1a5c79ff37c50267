-- Adds the employee @cWorker as a contact person of the subject of the same code
-- (SubjectContactManager.AddContact, after a new employee is saved): the next number among the
-- subject's contacts, the employee's name and surname, the user @nUserId, active. Returns the new
-- contact; no row when the employee does not exist.
DECLARE @AnNo int = ISNULL((SELECT MAX(anNo) FROM tHE_SetSubjContact WHERE acSubject = @cWorker), 0) + 1;

INSERT INTO tHE_SetSubjContact (acSubject, anNo, acName, acSurname, acWorkerContact, anUserId, acActive,
                                anUserIns, adTimeIns, anUserChg, adTimeChg)
SELECT p.acWorker, @AnNo, p.acName, p.acSurname, p.acWorker, @nUserId, 'T', @nUserId, GETDATE(), @nUserId, GETDATE()
FROM tHR_Prsn p
WHERE p.acWorker = @cWorker;

SELECT c.acCode AS AcCode,
       c.anNo AS AnNo,
       c.anQId AS AnQId,
       'OK' AS Status,
       CAST(NULL AS nvarchar(255)) AS Error
FROM tHE_SetSubjContact c
WHERE c.acSubject = @cWorker
  AND c.anNo = @AnNo;

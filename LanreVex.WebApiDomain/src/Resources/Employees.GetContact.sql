-- The contact data (phones, e-mails, ...) of the employee @worker
-- (SubjectContactAddressManager.GetWorkerContactData and its v2 form): the addresses of the contact
-- person whose acWorkerContact is the employee.
SELECT a.anQId AS AnQid,
       a.acSubject AS AcSubject,
       a.anNo AS AnNo,
       a.anSubNo AS AnSubNo,
       a.acType AS AcType,
       a.acPhone AS AcPhone,
       a.acNote AS AcNote,
       a.anContactQId AS AnContactQid,
       a.anUserIns AS AnUserIns,
       a.adTimeIns AS AdTimeIns,
       a.anUserChg AS AnUserChg,
       a.adTimeChg AS AdTimeChg
FROM tHE_SetSubjContactAddress a
JOIN tHE_SetSubjContact c ON c.acSubject = a.acSubject AND c.anNo = a.anNo
WHERE c.acWorkerContact = @worker

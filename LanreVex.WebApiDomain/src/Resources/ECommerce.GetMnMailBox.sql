-- The mailboxes of the documentation (TMnSetECommerceParameterManager and
-- TPaSetEExchangeManager.GetMnMailBox): id, name and subject; the caller filters them by name.
SELECT anQId AS AnQid,
       acName AS AcName,
       acSubject AS AcSubject
FROM tMN_Mailbox

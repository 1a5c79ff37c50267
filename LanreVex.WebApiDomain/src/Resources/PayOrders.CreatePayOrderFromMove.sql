-- Makes a pay order for the move @MoveAcKey and returns its key: document type as the move's
-- document type names it (acPayOrdDocType), the move's issuer as the creditor with its amount for
-- payment, currency and due date, our company as the debtor, linked to the move by acLnkKey. The
-- key is built as _Shared.GetNewAcKey builds it. The subject's bank account is left at 0: the
-- caller then gives the order the subject's last domestic bank account. The text columns the
-- move does not fill are written empty, as THePayOrderManager writes them.
SET NOCOUNT ON;

DECLARE @cDocType nvarchar(4);
DECLARE @dDate datetime = CAST(GETDATE() AS date);
DECLARE @cPrefix nvarchar(13);
DECLARE @cKljucSelect nvarchar(13);
DECLARE @cKljuc nvarchar(13);
DECLARE @nUserId int = (SELECT TOP 1 anUserID FROM dbo.fPA_UserGetCurrentUserId_ITF());

SELECT @cDocType = d.acPayOrdDocType
FROM tHE_Move m
JOIN tPA_SetDocType d ON d.acDocType = m.acDocType
WHERE m.acKey = @MoveAcKey;

IF ISNULL(@cDocType, '') <> ''
BEGIN
    EXEC pPA_SysParamKeyGet @cDocType = @cDocType, @dDate = @dDate, @cPrefix = @cPrefix OUTPUT;

    SELECT TOP 1 @cKljucSelect = acKey
    FROM tHE_PayOrder
    WHERE acKey LIKE ISNULL(@cPrefix, N'') + N'%'
    ORDER BY acKey DESC;

    IF @cKljucSelect IS NOT NULL
        EXEC pHE_GetNewKeyParse @cKljucSelect = @cKljucSelect, @cConst = @cPrefix, @cKljuc = @cKljuc OUTPUT;
    ELSE IF LEN(ISNULL(@cPrefix, N'')) < 13
        SET @cKljuc = ISNULL(@cPrefix, N'') + RIGHT(REPLICATE(N'0', 13) + N'1', 13 - LEN(ISNULL(@cPrefix, N'')));

    INSERT INTO tHE_PayOrder (acKey, acDocType, adDate, acSubject, anSubjAcct, anAmount, acCurrency, adDateDue, acLnkKey,
        acDebitor1, acDebitor2, acDebitor3, acCreditor1, acCreditor2, acCreditor3, acPayPurpose1, acPayPurpose2, acPayPurpose3,
        acBankBranch, acDebtorAcct1, acDebtorAcct2, acDebtorAcct3, acCreditorAcct1, acCreditorAcct2, acCreditorAcct3,
        acCode1, acCode2, acCode3, acPriority, acRegNo, acSetOfIncome, acMunicipCode, acGrouped, acOldStatus, acExistsNote,
        acNote, acLinkDocTrans, acTypeOfPayOrd, acInputAccount, acBudgetUserAccount, acInputCode, acWay,
        acReferenceDebt, acReferenceCred, acRefControlDebt, acRefControlCred, acUpnRFCode, acPrsnIncome,
        acMethodOfExecution, acUJPDocID, acCreditorAcct3Orig, acPlaceDate, adTimeIns, anUserIns, adTimeChg, anUserChg)
    SELECT @cKljuc, @cDocType, @dDate, m.acIssuer, 0, m.anForPay, ISNULL(m.acCurrency, ''), m.adDateDue, m.acKey,
        ISNULL(dbo.fHR_GetSubjectName2(o.acSubject, 35), ''), ISNULL(o.acAddress, ''), LTRIM(RTRIM(ISNULL(o.acPost, '') + ' ' + ISNULL(o.acCity, ''))),
        ISNULL(dbo.fHR_GetSubjectName2(s.acSubject, 35), ''), ISNULL(s.acAddress, ''), LTRIM(RTRIM(ISNULL(s.acPost, '') + ' ' + ISNULL(s.acCity, ''))),
        ISNULL(m.acDoc1, ''), '', '',
        '', '', '', '', '', '', '',
        '', '', '', '', '', '', '', '', '', 'F',
        '', '', '', '', '', '', '',
        '', '', '', '', '', '',
        '', '', '', '', GETDATE(), @nUserId, GETDATE(), @nUserId
    FROM tHE_Move m
    LEFT JOIN tHE_SetSubj s ON s.acSubject = m.acIssuer
    OUTER APPLY (SELECT TOP 1 acOurCompany FROM tPA_SysParam) p
    LEFT JOIN tHE_SetSubj o ON o.acSubject = p.acOurCompany
    WHERE m.acKey = @MoveAcKey
      AND @cKljuc IS NOT NULL;
END

SELECT acKey AS AcKey
FROM tHE_PayOrder
WHERE acKey = @cKljuc;

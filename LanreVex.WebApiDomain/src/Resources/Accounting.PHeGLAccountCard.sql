-- The account card (GLAccountCardManager.GetAccountCardData): the journal lines of the accounts in
-- @SelectedAccounts (';'-separated) dated from @DateFrom to @DateTo (either end open when null),
-- with the account, subject and document type names. @SubjectId, @Department and @CostDrv are LIKE
-- patterns ('%' for all). Id only tells the rows apart. The lines carry their document date, which
-- stands for adDate as well; the clerk, section, form name, number by year and GDPR log id stand
-- in no table the model maps and come back null.
SELECT NEWID() AS Id,
       i.acKey,
       i.adDateDoc AS adDate,
       d.acShortDocName,
       s.acName2,
       s.acName3,
       i.anNo,
       i.acAcct,
       a.acName,
       i.acContraAcct,
       i.acSubject,
       i.acDoc,
       i.adDateDoc,
       i.acLinkDoc,
       i.acNote,
       i.acCurrency,
       i.anFXRate AS anFxRate,
       i.anDebit,
       i.anCredit,
       i.acDept,
       i.acCostDrv,
       i.acForeignDoc,
       i.adDateDue,
       i.adDateVAT,
       p.acPrimCurrency,
       i.anValDebit,
       i.anValCredit,
       CAST(NULL AS int) AS anClerk,
       i.acKeyView,
       CAST(NULL AS int) AS anSection,
       CAST(NULL AS varchar(50)) AS acFormName,
       CAST(NULL AS int) AS anNoByYear,
       CAST(NULL AS int) AS anQIdGDPRLogS
FROM tHE_AcctTransItem i
LEFT JOIN vHE_SetAccount a ON a.acAcct = i.acAcct
LEFT JOIN tHE_SetSubj s ON s.acSubject = i.acSubject
LEFT JOIN tPA_SetDocType d ON d.acDocType = SUBSTRING(i.acKey, 3, 4)
OUTER APPLY (SELECT TOP 1 acPrimCurrency FROM tPA_SysParam) p
WHERE ';' + @SelectedAccounts + ';' LIKE '%;' + RTRIM(i.acAcct) + ';%'
  AND (@DateFrom IS NULL OR i.adDateDoc >= @DateFrom)
  AND (@DateTo IS NULL OR i.adDateDoc < DATEADD(day, 1, @DateTo))
  AND ISNULL(i.acSubject, '') LIKE @SubjectId
  AND ISNULL(i.acDept, '') LIKE @Department
  AND ISNULL(i.acCostDrv, '') LIKE @CostDrv

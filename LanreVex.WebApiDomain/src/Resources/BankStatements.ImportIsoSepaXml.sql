-- The header of an ISO 20022 (SEPA camt.053) bank statement sent as XML text in @XmlData
-- (BankStatementManager.ImportData): the account (IBAN) and its owner, the statement's number and
-- date, the opening and closing balances, the debit (BR) and credit (DB) totals and the number of
-- entries, one row per statement. The Pantheon side of the import (document type, journal,
-- marking) stands in no table the model maps and comes back null.
-- A byte order mark and the XML declaration, whose UTF-8 encoding cannot be read from text, are
-- dropped first.
DECLARE @Text nvarchar(max) = LTRIM(REPLACE(@XmlData, NCHAR(65279), ''));
IF LEFT(@Text, 5) = '<?xml'
    SET @Text = STUFF(@Text, 1, CHARINDEX('?>', @Text) + 1, '');

DECLARE @Xml xml = CAST(@Text AS xml);

SELECT st.s.value('(*:Acct/*:Id/*:IBAN)[1]', 'nvarchar(34)') AS TrRn,
       st.s.value('(*:Acct/*:Ownr/*:Nm)[1]', 'nvarchar(140)') AS AcName,
       COALESCE(st.s.value('(*:LglSeqNb)[1]', 'nvarchar(35)'),
                st.s.value('(*:ElctrncSeqNb)[1]', 'nvarchar(35)'),
                st.s.value('(*:Id)[1]', 'nvarchar(35)')) AS Zst,
       TRY_CAST(LEFT(COALESCE(st.s.value('(*:Bal[*:Tp/*:CdOrPrtry/*:Cd = "CLBD"]/*:Dt/*:Dt)[1]', 'nvarchar(35)'),
                              st.s.value('(*:CreDtTm)[1]', 'nvarchar(35)')), 10) AS date) AS AdDate,
       st.s.value('(*:Bal[*:Tp/*:CdOrPrtry/*:Cd = "OPBD" or *:Tp/*:CdOrPrtry/*:Cd = "PRCD"]/*:Amt)[1]', 'decimal(19, 2)')
           * CASE st.s.value('(*:Bal[*:Tp/*:CdOrPrtry/*:Cd = "OPBD" or *:Tp/*:CdOrPrtry/*:Cd = "PRCD"]/*:CdtDbtInd)[1]', 'varchar(4)')
                 WHEN 'DBIT' THEN -1 ELSE 1 END AS PrSaldo,
       st.s.value('(*:TxsSummry/*:TtlDbtNtries/*:Sum)[1]', 'decimal(19, 2)') AS SaldoBR,
       st.s.value('(*:TxsSummry/*:TtlCdtNtries/*:Sum)[1]', 'decimal(19, 2)') AS SaldoDB,
       st.s.value('(*:Bal[*:Tp/*:CdOrPrtry/*:Cd = "CLBD"]/*:Amt)[1]', 'decimal(19, 2)')
           * CASE st.s.value('(*:Bal[*:Tp/*:CdOrPrtry/*:Cd = "CLBD"]/*:CdtDbtInd)[1]', 'varchar(4)')
                 WHEN 'DBIT' THEN -1 ELSE 1 END AS NovSaldo,
       st.s.value('count(*:Ntry)', 'int') AS StPozic,
       CAST(NULL AS varchar(4)) AS AcDocType,
       CAST(NULL AS varchar(13)) AS Temeljnica,
       st.s.value('(*:Id)[1]', 'nvarchar(35)') AS AcDoc,
       CAST(NULL AS nvarchar(35)) AS AcLinkDoc,
       st.s.value('(*:AddtlStmtInf)[1]', 'nvarchar(500)') AS AcNote,
       COALESCE(st.s.value('(*:Acct/*:Ccy)[1]', 'varchar(3)'),
                st.s.value('(*:Bal/*:Amt/@Ccy)[1]', 'varchar(3)')) AS AcCurrency,
       CAST(NULL AS decimal(19, 6)) AS AnFXRate,
       CAST(NULL AS varchar(1)) AS AcMarked
FROM @Xml.nodes('/*:Document/*:BkToCstmrStmt/*:Stmt') AS st(s);

-- The credit transfer file (ISO 20022 pain.001.001.03) of the pay orders on our bank account
-- @BankNo due on @Date, with @MsgId as its message id, and one row for each such order that
-- cannot go into it. XML rows carry '%' as AcKey, error rows '%' as MyXml (PayOrderXmlResult).
-- @Loc (the user's language) is taken but not used: the error texts are plain English.
SET NOCOUNT ON;

DECLARE @tOrders TABLE (acKey nvarchar(13), anAmount decimal(18, 2), acCurrency nvarchar(3),
    acDebitor1 nvarchar(70), acDebtorAcct1 nvarchar(50), acCreditor1 nvarchar(70), acCreditor2 nvarchar(70),
    acCreditor3 nvarchar(70), acCreditorAcct1 nvarchar(50), acCode1 nvarchar(4), acPayPurpose1 nvarchar(140),
    acReferenceCred nvarchar(35));

INSERT INTO @tOrders
SELECT o.acKey, o.anAmount, ISNULL(NULLIF(o.acCurrency, ''), 'EUR'), o.acDebitor1, REPLACE(o.acDebtorAcct1, ' ', ''),
       o.acCreditor1, o.acCreditor2, o.acCreditor3, REPLACE(o.acCreditorAcct1, ' ', ''), o.acCode1, o.acPayPurpose1,
       o.acReferenceCred
FROM tHE_PayOrder o
WHERE o.anBankNo = @BankNo
  AND o.adDateDue >= @Date AND o.adDateDue < DATEADD(day, 1, @Date)
  AND ISNULL(o.acCreditorAcct1, '') <> ''
  AND o.anAmount > 0;

DECLARE @cXml nvarchar(max);

IF EXISTS (SELECT 1 FROM @tOrders)
BEGIN
    WITH XMLNAMESPACES (DEFAULT 'urn:iso:std:iso:20022:tech:xsd:pain.001.001.03')
    SELECT @cXml = CAST((
        SELECT
            (SELECT @MsgId AS MsgId,
                    FORMAT(GETDATE(), 'yyyy-MM-ddTHH:mm:ss') AS CreDtTm,
                    (SELECT COUNT(*) FROM @tOrders) AS NbOfTxs,
                    (SELECT SUM(anAmount) FROM @tOrders) AS CtrlSum,
                    (SELECT TOP 1 acDebitor1 FROM @tOrders) AS [InitgPty/Nm]
             FOR XML PATH('GrpHdr'), TYPE),
            (SELECT @MsgId AS PmtInfId,
                    'TRF' AS PmtMtd,
                    (SELECT COUNT(*) FROM @tOrders) AS NbOfTxs,
                    (SELECT SUM(anAmount) FROM @tOrders) AS CtrlSum,
                    'SEPA' AS [PmtTpInf/SvcLvl/Cd],
                    CONVERT(char(10), @Date, 23) AS ReqdExctnDt,
                    (SELECT TOP 1 acDebitor1 FROM @tOrders) AS [Dbtr/Nm],
                    (SELECT TOP 1 acDebtorAcct1 FROM @tOrders) AS [DbtrAcct/Id/IBAN],
                    'NOTPROVIDED' AS [DbtrAgt/FinInstnId/Othr/Id],
                    'SLEV' AS ChrgBr,
                    (SELECT t.acKey AS [PmtId/EndToEndId],
                            t.acCurrency AS [Amt/InstdAmt/@Ccy],
                            t.anAmount AS [Amt/InstdAmt],
                            t.acCreditor1 AS [Cdtr/Nm],
                            NULLIF(t.acCreditor2, '') AS [Cdtr/PstlAdr/AdrLine],
                            NULLIF(t.acCreditor3, '') AS [Cdtr/PstlAdr/AdrLine],
                            t.acCreditorAcct1 AS [CdtrAcct/Id/IBAN],
                            NULLIF(t.acCode1, '') AS [Purp/Cd],
                            NULLIF(t.acPayPurpose1, '') AS [RmtInf/Ustrd]
                     FROM @tOrders t
                     ORDER BY t.acKey
                     FOR XML PATH('CdtTrfTxInf'), TYPE)
             FOR XML PATH('PmtInf'), TYPE)
        FOR XML PATH('CstmrCdtTrfInitn'), ROOT('Document'), TYPE) AS nvarchar(max));
END

SELECT NEWID() AS Id, @cXml AS MyXml, '%' AS AcKey, CAST(NULL AS int) AS AnIris, CAST(NULL AS int) AS AnNo,
       CAST(NULL AS nvarchar(255)) AS AcErrorText
WHERE @cXml IS NOT NULL
UNION ALL
SELECT NEWID(), '%', o.acKey, NULL, NULL,
       CASE WHEN ISNULL(o.acCreditorAcct1, '') = '' THEN 'The creditor has no bank account.'
            ELSE 'The amount is not above zero.' END
FROM tHE_PayOrder o
WHERE o.anBankNo = @BankNo
  AND o.adDateDue >= @Date AND o.adDateDue < DATEADD(day, 1, @Date)
  AND (ISNULL(o.acCreditorAcct1, '') = '' OR o.anAmount <= 0);

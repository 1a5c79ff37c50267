-- The next document key of @DocType on @Date in the table the caller writes in at FROM below: the
-- prefix pPA_SysParamKeyGet gives, then the key after the highest key with that prefix
-- (pHE_GetNewKeyParse), or the prefix and 1 padded to 13 characters when the table has none yet,
-- as CashRegisterManager builds a cash register key.
SET NOCOUNT ON;

DECLARE @cPrefix nvarchar(13);
DECLARE @cKljucSelect nvarchar(13);
DECLARE @cKljuc nvarchar(13);

EXEC pPA_SysParamKeyGet @cDocType = @DocType, @dDate = @Date, @cPrefix = @cPrefix OUTPUT;

SELECT TOP 1 @cKljucSelect = acKey
FROM @Table
WHERE acKey LIKE ISNULL(@cPrefix, N'') + N'%'
ORDER BY acKey DESC;

IF @cKljucSelect IS NOT NULL
    EXEC pHE_GetNewKeyParse @cKljucSelect = @cKljucSelect, @cConst = @cPrefix, @cKljuc = @cKljuc OUTPUT;
ELSE IF LEN(ISNULL(@cPrefix, N'')) < 13
    SET @cKljuc = ISNULL(@cPrefix, N'') + RIGHT(REPLICATE(N'0', 13) + N'1', 13 - LEN(ISNULL(@cPrefix, N'')));

SELECT @cKljuc AS AcKey
WHERE @cKljuc IS NOT NULL;

-- Updates daily allowance @nID of leg @nNo of travel order @cKey and returns its row as the status;
-- no row when it does not exist.
SET NOCOUNT ON;

UPDATE vRW_TrvlItemDailyAllow
SET acCountry = @cCountry,
    acDailyAllow = @cDailyAllow,
    anDayAllowNo = @nDayAllowNo,
    acBreakfast = @cBreakfast,
    acLunch = @cLunch,
    acDinner = @cDinner,
    adDateHourFrom = @dDateHourFrom,
    adDateHourTo = @dDateHourTo,
    acCurrency = @cCurrency,
    anFxRate = @nFXRate,
    anPriceFieldBonus = @nPriceFieldBonus,
    anPriceDailyAllow = @nPriceDailyAllow,
    anUserChg = @nUserId,
    adTimeChg = GETDATE()
WHERE acKey = @cKey AND anNo = @nNo AND anId = @nID;

SELECT acKey AS AcCode, anNo AS AnNo, anQId AS AnQId, 'T' AS Status, CAST(NULL AS nvarchar(4000)) AS Error
FROM vRW_TrvlItemDailyAllow
WHERE acKey = @cKey AND anNo = @nNo AND anId = @nID;

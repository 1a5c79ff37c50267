-- Inserts one daily allowance of leg @nNo of travel order @cKey with the values entered; the
-- procedure returns its status row.
EXEC pRW_TrvlItemDailyAllowInsert @cKey, @nNo, @cStatus, @cError, @nUserId, @cCountry, @cDailyAllow,
    @nDayAllowNo, @cBreakfast, @cLunch, @cDinner, @dDateHourFrom, @dDateHourTo, @cCurrency, @nFXRate,
    @nPriceFieldBonus, @nPriceDailyAllow

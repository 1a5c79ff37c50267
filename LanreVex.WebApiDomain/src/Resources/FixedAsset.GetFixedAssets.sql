-- The fixed assets (tHE_FA) with the name of their type spec in the user's language, given by
-- the caller as @LocTypeSpecW, C, D, L, S, B and T for the specs of those letters. One SELECT
-- without ORDER BY, since the caller composes over it.
SELECT f.anQId AS AnQid,
       f.acInventNum AS AcInventNum,
       f.acType AS AcType,
       f.acCompanyCar AS AcCompanyCar,
       f.acName AS AcName,
       f.acCarRegNo AS AcCarRegNo,
       f.acSuppCarRegNo AS AcSuppCarRegNo,
       f.acSupportVehicle AS AcSupportVehicle,
       f.acNote AS AcNote,
       f.acActive AS AcActive,
       f.acInsertedFrom AS AcInsertedFrom,
       f.acSetOf AS AcSetOf,
       f.anQty AS AnQty,
       f.anAmountAcq AS AnAmountAcq,
       f.adDateOfAcq AS AdDateOfAcq,
       f.adDateOfActivat AS AdDateOfActivat,
       f.adTimeIns AS AdTimeIns,
       f.adTimeChg AS AdTimeChg,
       f.anUserIns AS AnUserIns,
       f.anUserChg AS AnUserChg,
       f.acTypeSpec AS AcTypeSpec,
       CASE f.acTypeSpec
            WHEN 'W' THEN @LocTypeSpecW
            WHEN 'C' THEN @LocTypeSpecC
            WHEN 'D' THEN @LocTypeSpecD
            WHEN 'L' THEN @LocTypeSpecL
            WHEN 'S' THEN @LocTypeSpecS
            WHEN 'B' THEN @LocTypeSpecB
            WHEN 'T' THEN @LocTypeSpecT
       END AS AcTypeSpecName
FROM tHE_FA f

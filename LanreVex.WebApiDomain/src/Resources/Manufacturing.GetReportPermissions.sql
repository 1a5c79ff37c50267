-- The current user's rights on the report @ReportKey, as the user's acquired authorizations hold
-- them for the report's name; no row when the report has none. One SELECT without ORDER BY,
-- since the caller composes over it.
SELECT r.acReport AS acReport,
       CAST(ISNULL(a.anPermissionSelect, 0) AS bit) AS anPermissionSelect,
       CAST(ISNULL(a.anPermissionUpdate, 0) AS bit) AS anPermissionUpdate,
       CAST(ISNULL(a.anPermissionDelete, 0) AS bit) AS anPermissionDelete
FROM tPA_Reports r
JOIN vPA_AuthorizationUserAcquiredSecurity a ON a.acFunction = r.acReport
JOIN dbo.fPA_UserGetCurrentUserId_ITF() u ON u.anUserID = a.anUserId
WHERE r.acReport = @ReportKey

-- For each order whose department limits the current user, whether the user may delete it: the
-- department's row for the user in tHE_SetSubjDeptUserSecurity, kept as the warehouses' rights are
-- kept in tHE_SetSubjWarehouseUserSecurity. An order without such a row has none, and the caller
-- then sets no limit. One SELECT without ORDER BY, since the caller filters it by AcKey.
SELECT o.acKey AS AcKey,
       CAST(ISNULL(ds.anPermissionDelete, 0) AS bit) AS AnPermissionDelete
FROM tHE_Order o
JOIN tHE_SetSubj s ON s.acSubject = o.acDept
JOIN tHE_SetSubjDeptUserSecurity ds ON ds.anSubjectId = s.anQId
JOIN dbo.fPA_UserGetCurrentUserId_ITF() u ON u.anUserID = ds.anUserId

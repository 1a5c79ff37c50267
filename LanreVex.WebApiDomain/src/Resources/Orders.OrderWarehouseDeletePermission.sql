-- For each order whose warehouse limits the current user (tHE_SetSubjWarehouseUserSecurity), whether
-- the user may delete it. An order without such a row has none, and the caller then sets no limit.
-- One SELECT without ORDER BY, since the caller filters it by AcKey.
SELECT o.acKey AS AcKey,
       CAST(ISNULL(ws.anPermissionDelete, 0) AS bit) AS AnPermissionDelete
FROM tHE_Order o
JOIN tHE_SetSubj s ON s.acSubject = o.acWarehouse
JOIN tHE_SetSubjWarehouseUserSecurity ws ON ws.anSubjectId = s.anQId
JOIN dbo.fPA_UserGetCurrentUserId_ITF() u ON u.anUserID = ws.anUserId

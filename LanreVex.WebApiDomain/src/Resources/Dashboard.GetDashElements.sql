-- The panels of the dashboard @DashId for the user @UserId, with their texts in the language @Loc
-- (DashManager.GetDashboard): the procedure pZE_GetDashElements returns one row per panel column.
EXEC pZE_GetDashElements @DashId, @Loc, @UserId;

-- The maintenance types of the work order resource @ResourceQId (tHF_SetResurs.anQId): id,
-- designation and name. One SELECT without ORDER BY, since the caller composes over it.
SELECT t.anQId AS [Key],
       t.acDesignation AS Designation,
       t.acName AS Name
FROM tHF_SetResursMaintType t
WHERE t.anResursQId = @ResourceQId

-- The documents that the raw result of the full-text search names
-- (TmnDocumentManager.MapSearchResultToDocumentIds): every document whose GUID
-- (tMN_Documents.acGUID), or the GUID of one of whose files (tMN_Files.acFileGUID), appears in
-- @SearchResult. Deleted documents are left out.
SELECT d.anQId AS AnDocumentQid
FROM tMN_Documents d
WHERE d.acDeleted = 'F'
  AND (CHARINDEX(CONVERT(nvarchar(36), d.acGUID), @SearchResult) > 0
       OR EXISTS (SELECT 1
                  FROM tMN_Files f
                  WHERE f.anDocumentQId = d.anQId
                    AND CHARINDEX(CONVERT(nvarchar(36), f.acFileGUID), @SearchResult) > 0))

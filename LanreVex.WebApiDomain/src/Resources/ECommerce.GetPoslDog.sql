-- The business events (document types) a subject's e-commerce parameter can name
-- (TMnSetECommerceParameterManager and TPaSetEExchangeManager.GetPoslDog): code and name.
SELECT acDocType AS AcKey,
       acName AS AcKeyView
FROM tPA_SetDocType
ORDER BY acDocType

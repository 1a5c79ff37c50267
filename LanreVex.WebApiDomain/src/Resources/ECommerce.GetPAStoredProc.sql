-- The stored procedures a subject's e-commerce parameter of type 'P' can name
-- (TMnSetECommerceParameterManager and TPaSetEExchangeManager.GetPAStoredProc): the pPA_
-- procedures of the database, by name.
SELECT name AS AcKey,
       name AS AcKeyView
FROM sys.procedures
WHERE name LIKE 'pPA[_]%'
ORDER BY name

-- The automatic logoff time of the company, a program setting (type C, key Program) read as text.
SELECT dbo.fPA_IniReadString('C', 'Program', '', 'AutoLogoff', '') AS Value

-- The name of a new pay order XML file, also the message id of the XML: "PO" and the current time
-- to the millisecond (17 digits).
SELECT 'PO' + FORMAT(SYSDATETIME(), 'yyyyMMddHHmmssfff') AS AcKey

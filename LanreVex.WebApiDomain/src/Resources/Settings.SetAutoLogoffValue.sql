-- Stores the automatic logoff time (@autologoff) as the program setting Settings.GetAutoLogoffValue
-- reads, as SettingsV2Manager writes the program settings.
DECLARE @acParamValue nvarchar(20) = CAST(@autologoff AS nvarchar(20));

EXEC dbo.pPA_IniWriteString '', 'C', 'Program', '', 'AutoLogoff', @acParamValue;

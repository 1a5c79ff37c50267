-- The company's Google API key; no row when none is set.
SELECT S.acGoogleApiKey
FROM tPA_SysParam S
WHERE ISNULL(S.acGoogleApiKey, '') <> ''

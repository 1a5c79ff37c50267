-- Stores the company's Google API key (@GoogleApiKey) in the system parameters, the column
-- acGoogleApiKey that the GoogleApiKey result of TravelOrders.GetGoogleApiKey reads.
UPDATE tPA_SysParam
SET acGoogleApiKey = @GoogleApiKey;

namespace LanreVex.WebApiDomain.Enums
{
    public static class FiscalStatus
    {
        public const string IgnoreFiscalization = "0";
        public const string AcceptFiscalization = "1";
        /// <summary>
        /// Status 2 has a control code but is not yet confirmed; only 4 means fully fiscalized.
        /// </summary>
        public const string ControlCodeAssigned = "2"; //official control code received from Fursa, still not confirmed that it was fiscalized on the server
        public const string FailedToSendToFURS = "3";
        public const string Fiscalized = "4"; //official control code received from Fursa and the fax was also confirmed on the server
    }
}

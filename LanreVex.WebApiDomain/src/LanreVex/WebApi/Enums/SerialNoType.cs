namespace LanreVex.WebApi.Enums
{
    public static class SerialNoType
    {
        public const string NotSerial = "N"; //found in tserials, spec_sifran and tmatin for serialno
    }
}

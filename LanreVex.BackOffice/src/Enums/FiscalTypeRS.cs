namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Fiscalization type for Republic of Serbia
    /// </summary>
    public enum FiscalTypeRS
    {
        /// <summary>Fiscal type without fiscalization ( NIJE U SISTEMU PFR)</summary>
        WithoutFiscalization = 0,
        /// <summary>Test environment ( U PRODUKCIJI SAMO VRACA LAZAN REZULTAT) </summary>
        TestEnvironment = 1,
        /// <summary>Production environment ( U SISTEMU PFR )</summary>
        ProductionEnvironment = 2
    }
}

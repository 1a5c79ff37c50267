namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// The explicit numbers keep stored values stable, and 0 is also the default of an unset field.
    /// </summary>
    public enum FiscalizationStatusType
    {
        AvoidFiscalization = 0, // neuspešna izdaja žetona za identifikacijo zavezanca oz. izdaja žetona za identifikacijo zavezanca ni bila izvedena
        AcceptFiscalization = 1, // uspešna izdaja žetona za identifikacijo zavezanca
        ControlCodeAssigned = 2, // uspešno izdana dostavljalka in dodeljena kontrolna koda
        FailedToSendToFURS = 3, // neuspešno pošiljanje
        SuccessfullyFiscalized = 4 // uspešno poslana fiskalizacija
    }
}

namespace LanreVex.WebApiDomain.Enums.LicenceTypes
{
    /// <summary>
    /// Licence kinds: LicenceHelper names the kind a licence ident stands for, and the web-app
    /// manifest picks its look by the two-letter licence code.
    /// </summary>
    public enum LicenceType
    {
        Undefined,
        UnknownLicence,
        WorkLicence,
        CompanyLicence,
        WorkMinLicence,
        WorkStandardLicence,
        WorkProLicence,
        WorkMedicLicence,
        WorkPrintLicence,
        WorkGroupLicence,
        ObvoVoLicence,
        Silver,
        CM,
        WT,
        WG,
        WS,
        WM,
        WF,
        WR,
        WP,
        WL
    }
}

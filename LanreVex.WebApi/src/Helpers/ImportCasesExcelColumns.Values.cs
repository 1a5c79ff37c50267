/*
 * Column order for importing cases from Excel; ExternalId is 0 and AdministrativeBody is 10.
 */
namespace LanreVex.WebApi.Helpers
{
    internal enum ImportCasesExcelColumns
    {
        ExternalId,
        DateStart,
        DateEnd,
        RefNum,
        Description,
        OurParties,
        OppositeParties,
        DisputeValue,
        Court,
        Judge,
        AdministrativeBody
    }
}

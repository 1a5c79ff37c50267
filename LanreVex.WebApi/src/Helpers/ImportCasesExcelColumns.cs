/*
 * Member order fixes the values, from ExternalId at 0 to AdministrativeBody at 10, so reordering
 * renumbers every later member.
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

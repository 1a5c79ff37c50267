/*
 * Column order for importing subjects from Excel, from AcSubject as 0 to AcSuppSaleMet as 23.
 * Digits in member names are not indices: AcName2 is 1 and AcName3 is 2.
 */
namespace LanreVex.WebApi.Helpers
{
    internal enum ImportSubjectsExcelColumns
    {
        AcSubject,
        AcName2,
        AcName3,
        AcSKIS,
        AcActivityCode,
        AcVatCodePrefix,
        AcCode,
        AcRegNo,
        AcIbanprefix,
        AcSwiftcode,
        AcBuyer,
        AcSupplier,
        AcBank,
        AcMunicipality,
        AcWarehouse,
        AcDept,
        AcAddress,
        AcCountry,
        AcPost,
        AcPhone,
        AcFax,
        AcXmldocType,
        AcWayOfSale,
        AcSuppSaleMet
    }
}

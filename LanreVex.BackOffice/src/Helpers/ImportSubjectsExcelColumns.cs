/*
 * Subject import columns with implicit values from 0 to 23, so AcSubject is 0 and AcSuppSaleMet is
 * 23. AcName2 has the value 1, not 2, so member names carry no numbering.
 */
namespace LanreVex.BackOffice.Helpers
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

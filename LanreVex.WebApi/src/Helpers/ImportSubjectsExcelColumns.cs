/*
 * Orders the subject import columns by position; default numbering gives AcSubject 0 and
 * AcSuppSaleMet 23, so any inserted member renumbers all that follow it.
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

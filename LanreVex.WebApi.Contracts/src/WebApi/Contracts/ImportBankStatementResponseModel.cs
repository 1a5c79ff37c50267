/*
 * Wraps one statement header response. The second class carries XmlDataEncoded as a plain string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportBankStatementResponseModel
    {
        public ImportStatementHeaderResponse ImportStatementHeader { get; set; }
    }

    public class ImportStatementDataModel {
        public string XmlDataEncoded { get; set; }
    }
}

/*
 * Saves TableData plus an XML string per user and reads TPwGridSettings by table and user.
 */
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPwGridSettingsManager
    {
        void SaveTable(TableData tableData, string xmlTableData, int userId);
        TPwGridSettings GetTable(string tableName, int userId);
    }
}

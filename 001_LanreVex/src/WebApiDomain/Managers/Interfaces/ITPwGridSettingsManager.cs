/*
 * Grid settings contract: save TableData plus an XML string per user, and read a TPwGridSetting by
 * table name and user.
 */
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPwGridSettingsManager
    {
        void SaveTable(TableData tableData, string xmlTableData, int userId);

        TPwGridSetting GetTable(string tableName, int userId);
    }
}

/*
 * Declares how grid table data is read by table name and saved back.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Tables;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITableGridService
    {
        Task<StatusResponse> SaveTable(TableData tableData);
        Task<TableData> GetTable(string tableName);
    }
}

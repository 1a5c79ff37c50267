/*
 * Turns a paged service result into the response object a DataTables grid expects, echoing the
 * grid's draw counter and copying the total item count. One overload passes the rows through as
 * they are; the other maps them to another type with AutoMapper.
 */
using System.Collections.Generic;
using System.Web;

using AutoMapper;
using LanreVex.BackOffice.Helpers.Security;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Helpers
{
    public static class DataTablesHelper
    {
        public static T SetFilteringData<T>(this T pagedRequest, HttpRequestBase request) where T : class
        {
            // Returns the same instance; the request argument is not read.
            return pagedRequest as T;
        }

        /// <summary>
        /// Wraps a paged result in the DataTables shape with its rows as they are.
        /// </summary>
        public static DataTablesResponse<T> GenerateDataTablesResponse<T>(this PagedResult<T> pagedResponse, BaseGridFilterModel filterModel, object prop = null)
        {
            // A null paged result gives null data and zero counts, but filterModel itself must not
            // be null. Both counts take TotalItems.
            return new DataTablesResponse<T>
            {
                data = pagedResponse?.Items,
                draw = filterModel.Draw,
                recordsFiltered = pagedResponse?.TotalItems ?? 0,
                recordsTotal = pagedResponse?.TotalItems ?? 0,
                prop = prop
            };
        }

        public static DataTablesResponse<T> GenerateDataTablesResponse<S, T>(this PagedResult<S> pagedResponse, BaseGridFilterModel filterModel, object prop = null) where T : class
        {
            // Needs a map from S to T in the static AutoMapper configuration.
            return new DataTablesResponse<T>
            {
                data = Mapper.Map<List<T>>(pagedResponse?.Items),
                draw = filterModel.Draw,
                recordsFiltered = pagedResponse?.TotalItems ?? 0,
                recordsTotal = pagedResponse?.TotalItems ?? 0,
                prop = prop
            };
        }
    }
}

/*
 * Stores and restores grid layouts. A posted TableData is serialized to XML and handed to the grid
 * settings manager together with the object and the caller's id. Reading a table deserializes the
 * stored XML back into TableData. Both directions use XmlSerializer on TableData, so its
 * serializable shape must stay compatible with rows already stored.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/v1/table-grid")]
    [ApiController]
    public class TableGridController : ControllerBase
    {
        private readonly ITPwGridSettingsManager _tPwGridSettingsManager;
        private readonly IUnitOfWork _unitOfWork;

        public TableGridController(ITPwGridSettingsManager tPwGridSettingsManager, IUnitOfWork unitOfWork)
        {
            _tPwGridSettingsManager = tPwGridSettingsManager;
            _unitOfWork = unitOfWork;
        }

        [HttpPost]
        public ActionResult<StatusResponse> SaveTable([FromBody]TableData tableData)
        {
            var xs = new XmlSerializer(typeof(TableData));
            var xmlString = "";
            using (var sw = new StringWriter())
            using (var writer = XmlWriter.Create(sw))
            {
                xs.Serialize(writer, tableData);
                xmlString = sw.ToString();
            }

            // Only the save and the commit are guarded. A failure there becomes a NotOk status
            // instead of an exception, while serialization errors above are not caught.
            try
            {
                _tPwGridSettingsManager.SaveTable(tableData, xmlString, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpGet("{tableName}")]
        public ActionResult<TableData> GetTable(string tableName)
        {
            // The stored row is looked up by the table name together with the caller's id.
            var t = _tPwGridSettingsManager.GetTable(tableName, UserClaimsHelper.Id(User));
            try
            {
                if (t != null)
                {
                    var xs = new XmlSerializer(typeof(TableData));

                    using (var sr = new StringReader(t.axSettings))
                    using (var reader = XmlReader.Create(sr))
                    {
                        var tableData = (TableData)xs.Deserialize(reader);

                        // A fresh TableData carrying only the name, the columns and the data table
                        // content is returned; other properties read from the XML are dropped.
                        return new TableData()
                        {
                            TableName = tableData.TableName,
                            Columns = tableData.Columns,
                            DatatableData = tableData.DatatableData
                        };
                    }
                }
            }
            catch (Exception)
            {
                // A missing row and XML that fails to deserialize both end in a null result.
                return null;
            }

            return null;
        }
    }
}

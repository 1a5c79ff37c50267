/*
 * Declares the import contracts: a provider reads a file into a DataSet, either whole or as a
 * sample, and a model lists its importable properties and receives per-site hooks around insert
 * and update.
 */
using System.Collections.Generic;
using System.Data;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex_Data.Data
{
    public enum DataSourceType
    {
        Unknown,
        ExcelXLSX
    }
}

namespace LanreVex_Data.Data.DataImport
{
    public interface IDataImportModel
    {
        List<DataImportProperty> GetImportProperties();
        /// <summary>
        /// The by-ref value lets an implementation replace the looked-up value that the caller then
        /// uses.
        /// </summary>
        bool ImportFindValue(int siteId, string propertyName, ref object value);
        void ImportBeforeInsert(int siteId, ref object model);
        void ImportBeforeUpdate(int siteId, ref object model);
        void ImportAfterInsert(int siteId, ref object model);
        void ImportAfterUpdate(int siteId, ref object model);
    }

    public interface IDataImportProvider
    {
        DataSet LoadData(string fileName);
        DataSet LoadSampleData(string fileName, int maxResultPerPage);
        bool IsFileType(string filename);
        DataSourceType DataSourceType { get; }
        string[] GetSupportedFileTypes();
    }
}

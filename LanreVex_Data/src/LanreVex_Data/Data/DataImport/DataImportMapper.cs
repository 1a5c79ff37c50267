/*
 * Holds a named set of column mappings, each pairing a source DataImportProperty with a target
 * one, along with insert, update, auto-data and page-index settings. The whole object round-trips
 * as a Base64 string through BinaryFormatter. GetObjectData stores the scalars by name and
 * flattens the mappings into one string, and the protected constructor reads the same keys back.
 * Each mapped property is itself a Base64 string from DataImportProperty.Serialize. Deserialize
 * limits the formatter to the mapper type through DataImportSerializationBinder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Security.Permissions;

namespace LanreVex_Data.Data.DataImport
{
    [Serializable]
    public class DataImportMapper : ISerializable
    {
        /// <summary>
        /// Keys are compared by reference, since DataImportProperty does not override Equals or
        /// GetHashCode, so two properties with identical fields count as different keys.
        /// </summary>
        private Dictionary<DataImportProperty, DataImportProperty> _mappings = new Dictionary<DataImportProperty, DataImportProperty>();
        private DataSourceType _dataSource = DataSourceType.ExcelXLSX;
        private string _Name;
        private bool _insert;
        private bool _update;
        private bool _autoData;
        public bool AutoData
        {
            get { return _autoData; }
            set { _autoData = value; }
        }
        private int _pageIndex;

        public bool Insert
        {
            get { return _insert; }
            set { _insert = value; }
        }
        public bool Update
        {
            get { return _update; }
            set { _update = value; }
        }

        /// <summary>
        /// Returns the live dictionary, so callers can add or remove entries without going through
        /// AddMapping.
        /// </summary>
        public Dictionary<DataImportProperty, DataImportProperty> Mappings
        {
            get { return _mappings; }
        }

        /// <summary>
        /// Read-only; only the constructors set the source type.
        /// </summary>
        public DataSourceType DataSource
        {
            get { return _dataSource; }
        }

        public string Name { get { return _Name; } set { _Name = value; } }
        public int PageIndex { get { return _pageIndex; } set { _pageIndex = value; } }



        public DataImportMapper(DataSourceType dataSource, string name)
        {
            _dataSource = dataSource;
            _Name = name;
        }



        /// <summary>
        /// Dictionary.Add throws ArgumentException when the same source instance is mapped twice.
        /// </summary>
        public void AddMapping(DataImportProperty source, DataImportProperty target)
        {
            _mappings.Add(source, target);
        }


        public DataImportMapper Load(int siteId, string name)
        {
            return new DataImportMapper(DataSourceType.ExcelXLSX, name);
        }

        public void Save(int siteId, string name)
        {
        }

        protected DataImportMapper(SerializationInfo info, StreamingContext context)
        {
            _dataSource = (DataSourceType)info.GetInt32("dataSource");
            _Name = info.GetString("name");
            _insert = info.GetBoolean("insert");
            _update = info.GetBoolean("update");
            _autoData = info.GetBoolean("autoData");
            _pageIndex = info.GetInt32("pageIndex");

            // GetObjectData writes an empty string when there are no mappings, and that leaves the
            // dictionary empty here.
            string serializedMappings = info.GetString("mappings");
            if (!string.IsNullOrEmpty(serializedMappings))
            {
                // Base64 text never contains brackets, commas or dollar signs, so these separators
                // cannot occur inside a serialized property. For "A[$]B[,]C[$]D" the split gives
                // "A[$]B" and "C[$]D", and each of those then splits into a source at index 0 and
                // a target at index 1.
                string[] serializedMapping = serializedMappings.Split(new string[] { "[,]" }, StringSplitOptions.None);
                foreach (var mapping in serializedMapping)
                {
                    string[] item = mapping.Split(new string[] { "[$]" }, StringSplitOptions.None);
                    DataImportProperty source = DataImportProperty.Deserialize(item[0]);
                    DataImportProperty target = DataImportProperty.Deserialize(item[1]);
                    this.AddMapping(source, target);

                }

            }
        }
        /// <summary>
        /// Leaves the field defaults in place: ExcelXLSX, no name, all flags false and a page index
        /// of zero.
        /// </summary>
        public DataImportMapper()
        {

        }
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("dataSource", (int)_dataSource);
            info.AddValue("name", _Name);
            info.AddValue("insert", _insert);
            info.AddValue("update", _update);
            info.AddValue("autoData", _autoData);
            info.AddValue("pageIndex", _pageIndex);
            // Each pair is appended with a trailing "[,]". The last three characters are then cut
            // so only the separators between pairs remain; for example, "S[$]T[,]" becomes
            // "S[$]T".
            string serializedMappings = "";
            foreach (DataImportProperty source in _mappings.Keys)
            {
                DataImportProperty target = _mappings[source];
                serializedMappings += source.Serialize() + "[$]" + target.Serialize() + "[,]";
            }
            if (!string.IsNullOrEmpty(serializedMappings))
            {
                serializedMappings = serializedMappings.Substring(0, serializedMappings.Length - 3);
            }
            info.AddValue("mappings", serializedMappings);
        }


        /// <summary>
        /// Because the class implements ISerializable, the formatter writes what GetObjectData
        /// supplies. ToArray copies the whole buffer whatever the stream position.
        /// </summary>
        public string Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(ms, this);
                ms.Flush();
                ms.Position = 0;
                string serializedData = Convert.ToBase64String(ms.ToArray());
                return serializedData;
            }
        }


        public static DataImportMapper Deserialize(string serializedData)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(serializedData)))
            {
                BinaryFormatter serializer = new BinaryFormatter();
                // GetObjectData writes only ints, bools and strings, so the mapper's own type is
                // the class name the binder must accept, and any other type name raises
                // SerializationException. Invalid Base64 fails earlier, with FormatException.
                serializer.Binder = new DataImportSerializationBinder(typeof(DataImportMapper));
                ms.Seek(0, SeekOrigin.Begin);
                DataImportMapper serializedMap = (DataImportMapper)serializer.Deserialize(ms);
                return serializedMap;
            }
        }




    }


}

/*
 * Describes one import column by index, name, display text, CLR type, size, and primary and
 * required flags. Custom serialization stores the type as its FullName string and resolves it
 * again with Type.GetType. Serialize and Deserialize wrap the formatter output in Base64, and
 * DataImportMapper uses these strings for each side of a mapping.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace LanreVex_Data.Data.DataImport
{
    [Serializable]
    public class DataImportProperty : ISerializable
    {
        private string _Name;
        private int _size;
        private Type _type;
        private bool _requiered;
        private string _text;
        private int _index;
        private bool _isPrimary;
        public string Text
        {
            set { _text = value; }
            get { return _text; }
        }
        public bool IsPrimary
        {
            set { _isPrimary = value; }
            get { return _isPrimary; }
        }
        public int Index
        {
            set { _index = value; }
            get { return _index; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Requiered
        {
            get { return _requiered; }
            set { _requiered = value; }
        }

        /// <summary>
        /// Size is optional and stays zero when omitted.
        /// </summary>
        public DataImportProperty(int index, string name, string text, Type type, bool isPrimary, bool requiered, int size = 0)
        {
            _index = index;
            _Name = name;
            _requiered = requiered;
            _type = type;
            _size = size;
            _text = text;
            _isPrimary = isPrimary;
        }
        public DataImportProperty()
        {

        }
        protected DataImportProperty(SerializationInfo info, StreamingContext context)
        {
            // Key names must match those written by GetObjectData below, including the spelling
            // "requiered".
            _index = info.GetInt32("index");
            _Name = info.GetString("name");
            _requiered = info.GetBoolean("requiered");
            // Type.GetType with a name that is not assembly-qualified finds only types in the
            // calling assembly or mscorlib and returns null otherwise. So "System.String"
            // resolves, while a type from another assembly comes back as null.
            _type = Type.GetType(info.GetString("type"));
            _size = info.GetInt32("size");
            _text = info.GetString("text");
            _isPrimary = info.GetBoolean("isPrimary");
        }
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("index", _index);
            info.AddValue("name", _Name);
            info.AddValue("requiered", _requiered);
            // The type must be set before serializing, because the parameterless constructor
            // leaves it null and reading FullName on null throws NullReferenceException.
            info.AddValue("type", _type.FullName);
            info.AddValue("size", _size);
            info.AddValue("text", _text);
            info.AddValue("isPrimary", _isPrimary);

        }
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

        public static DataImportProperty Deserialize(string serializedData)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(serializedData)))
            {
                BinaryFormatter serializer = new BinaryFormatter();
                // Only DataImportProperty may be bound. Since the type is stored as a string
                // rather than as a System.Type, no other class name needs to pass the binder.
                serializer.Binder = new DataImportSerializationBinder(typeof(DataImportProperty));
                ms.Seek(0, SeekOrigin.Begin);
                DataImportProperty serializedProperty = (DataImportProperty)serializer.Deserialize(ms);
                return serializedProperty;
            }
        }
    }


}

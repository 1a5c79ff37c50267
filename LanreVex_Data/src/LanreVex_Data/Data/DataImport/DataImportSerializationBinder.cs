/*
 * Restricts BinaryFormatter to one type. BindToType returns the allowed type when the stream's
 * type name equals its FullName and throws SerializationException for any other name; the assembly
 * name is not compared.
 */
using System;
using System.Runtime.Serialization;

namespace LanreVex_Data.Data.DataImport
{
    internal sealed class DataImportSerializationBinder : SerializationBinder
    {
        private readonly Type _allowedType;

        public DataImportSerializationBinder(Type allowedType)
        {
            _allowedType = allowedType;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == _allowedType.FullName)
                return _allowedType;
            throw new SerializationException("Unexpected type in serialized import data: " + typeName);
        }
    }
}

/*
 * Resolves type names for DataContractSerializer. When writing, it always defers to the known-type
 * resolver. When reading, it returns a registered type only if the name is known and the namespace
 * equals one fixed value; every other case defers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Classes
{
    public class DtoContractResolver : DataContractResolver
    {
        private const string TypeNamespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.Database";

        private readonly Dictionary<string, Type> _knownTypes;

        public DtoContractResolver()
        {
            _knownTypes = new Dictionary<string, Type>();
        }

        public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            // Type names are written exactly as the known-type resolver would write them, with
            // null passed as that resolver's own fallback.
            return knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace);
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            // Both checks must pass, so a registered name under any other namespace still falls
            // through to the default resolver.
            if (_knownTypes.ContainsKey(typeName) && typeNamespace == TypeNamespace)
            {
                return _knownTypes[typeName];
            }
            else
            {
                return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            }
        }
    }
}

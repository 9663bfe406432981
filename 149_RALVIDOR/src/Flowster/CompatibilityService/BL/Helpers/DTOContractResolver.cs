/*
 * Maps nine WF_Parameter DTO classes to fixed XML type names for DataContract serialization, and
 * maps those names back to the classes when reading. Both directions use one shared namespace, and
 * anything else goes to the resolver passed in by the serializer. TryResolveType is used on write
 * and ResolveName on read. A type that should round-trip must have the same name string in both
 * methods, or a serialized object will not resolve back to its class.
 */
using RALVIDOR.Flowster.DTO;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public class DTOContractResolver : DataContractResolver
    {
        /// <summary>
        /// Follows the DataContract default form of a base URI plus the CLR namespace, so these
        /// names match what default serialization of this namespace would produce.
        /// </summary>
        private const string TypeNamespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO";

        /// <summary>
        /// Each branch builds a fresh XmlDictionary and hands back the class name as the type name
        /// with the shared namespace. For example, a WF_Parameter_SSH_DTO instance is written as
        /// type WF_Parameter_SSH_DTO in TypeNamespace.
        /// </summary>
        public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver,
            out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            // Each test is exact type equality, so a subclass of one of these DTOs falls through
            // to the known-type resolver rather than taking its parent's name.
            if (dataContractType == typeof(WF_Parameter_WMI_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_WMI_DataSource_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_SQL_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_SQL_DataSource_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_SSH_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_SSH_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_AD_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_AD_DataSource_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_Powershell_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_Powershell_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_Value_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_Value_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_VMPicker_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_VMPicker_DataSource_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_VMwareHostPicker_DataSource_DTO");
                typeNamespace = dictionary.Add(DTOContractResolver.TypeNamespace);
                return true;
            }
            // Passes null as the inner resolver, so the known-type resolver works on its own and
            // does not call back into this class.
            return knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace);
        }

        /// <summary>
        /// Reverse of TryResolveType: it turns an XML type name and namespace back into one of the
        /// nine classes.
        /// </summary>
        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            // The lookup table is rebuilt on every call. Its keys must stay identical to the names
            // written by TryResolveType.
            var dictionary = new Dictionary<string, Type>();
            dictionary.Add("WF_Parameter_WMI_DataSource_DTO", typeof(WF_Parameter_WMI_DataSource_DTO));
            dictionary.Add("WF_Parameter_SQL_DataSource_DTO", typeof(WF_Parameter_SQL_DataSource_DTO));
            dictionary.Add("WF_Parameter_SSH_DTO", typeof(WF_Parameter_SSH_DTO));
            dictionary.Add("WF_Parameter_AD_DataSource_DTO", typeof(WF_Parameter_AD_DataSource_DTO));
            dictionary.Add("WF_Parameter_DTO", typeof(WF_Parameter_DTO));
            dictionary.Add("WF_Parameter_Powershell_DTO", typeof(WF_Parameter_Powershell_DTO));
            dictionary.Add("WF_Parameter_Value_DTO", typeof(WF_Parameter_Value_DTO));
            dictionary.Add("WF_Parameter_VMPicker_DataSource_DTO", typeof(WF_Parameter_VMPicker_DataSource_DTO));
            dictionary.Add("WF_Parameter_VMwareHostPicker_DataSource_DTO", typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO));
            // Needs both a known name and the exact shared namespace. The same name in another
            // namespace goes to the default resolver.
            if (dictionary.ContainsKey(typeName) && typeNamespace == TypeNamespace)
                return dictionary[typeName];
            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
        }
    }
}

/*
 * Maps nine parameter DTO types from the AdministrationService proxy to and from the contract
 * names a DataContractSerializer writes and reads when it is given this resolver. TryResolveType
 * runs on write and turns a runtime type into the name and namespace recorded for it. ResolveName
 * runs on read and turns that pair back into a type. Both use the class name itself as the
 * contract name, under one shared namespace constant. The two lists must stay in step: a type
 * added to only one of them is written under a name this resolver cannot read back, or the
 * reverse. Every other type or name is passed to the known-type resolver.
 */
using System.Runtime.Serialization;
using System.Xml;
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class DTOContractResolver : DataContractResolver
    {
        /// <summary>
        /// Used in both directions, and ResolveName compares against it with exact, case-sensitive
        /// string equality, so changing it alters both what is written and what is accepted.
        /// </summary>
        private const string TypeNamespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO";

        /// <summary>
        /// Each check compares the exact runtime type with ==, so a subclass of a listed type is
        /// not matched and falls through to the known-type resolver, and the order of the checks
        /// cannot change the result. Example: a WF_Parameter_SSH_DTO instance is written with the
        /// name WF_Parameter_SSH_DTO in the TypeNamespace namespace.
        /// </summary>
        public override bool TryResolveType(System.Type dataContractType, System.Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            if (dataContractType == typeof(WF_Parameter_WMI_DataSource_DTO))
            {
                // A fresh XmlDictionary is built in each branch only to produce the
                // XmlDictionaryString values the out parameters need; nothing is cached between
                // calls.
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_WMI_DataSource_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_SQL_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_SQL_DataSource_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_SSH_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_SSH_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_AD_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_AD_DataSource_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            if (dataContractType == typeof(WF_Parameter_Powershell_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_Powershell_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            if (dataContractType == typeof (WF_Parameter_Value_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_Value_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }
            
            if (dataContractType == typeof(WF_Parameter_VMPicker_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_VMPicker_DataSource_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }

            if (dataContractType == typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add("WF_Parameter_VMwareHostPicker_DataSource_DTO");
                typeNamespace = dictionary.Add(TypeNamespace);
                return true;
            }

            // Unlisted types go to the known-type resolver with null as its inner resolver
            // argument, and its bool result and out values become this method's.
            return knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace);
        }

        /// <summary>
        /// The name-to-type table is rebuilt on every call and holds the same nine pairs as the
        /// branches of TryResolveType, in reverse.
        /// </summary>
        public override System.Type ResolveName(string typeName, string typeNamespace, System.Type declaredType, DataContractResolver knownTypeResolver)
        {
            var types = new System.Collections.Generic.Dictionary<string, System.Type>
                            {
                                {
                                    "WF_Parameter_WMI_DataSource_DTO",
                                    typeof (WF_Parameter_WMI_DataSource_DTO)
                                },
                                {
                                    "WF_Parameter_SQL_DataSource_DTO",
                                    typeof (WF_Parameter_SQL_DataSource_DTO)
                                },
                                {
                                    "WF_Parameter_SSH_DTO",
                                    typeof (WF_Parameter_SSH_DTO)
                                },
                                {
                                    "WF_Parameter_AD_DataSource_DTO",
                                    typeof (WF_Parameter_AD_DataSource_DTO)
                                },
                                {
                                    "WF_Parameter_DTO",
                                    typeof (WF_Parameter_DTO)
                                },
                                {
                                    "WF_Parameter_Powershell_DTO",
                                    typeof (WF_Parameter_Powershell_DTO)
                                },
                                {
                                    "WF_Parameter_Value_DTO",
                                    typeof (WF_Parameter_Value_DTO)
                                },
                                {
                                    "WF_Parameter_VMPicker_DataSource_DTO",
                                    typeof (WF_Parameter_VMPicker_DataSource_DTO)
                                },
                                 {
                                    "WF_Parameter_VMwareHostPicker_DataSource_DTO",
                                    typeof (WF_Parameter_VMwareHostPicker_DataSource_DTO)
                                }
                            };


            // Both conditions must hold. Example: WF_Parameter_DTO under any other namespace is
            // not claimed here and goes to the known-type resolver, and so does an unlisted name
            // such as WF_Parameter_Config_DTO under TypeNamespace. ContainsKey throws
            // ArgumentNullException on a null typeName.
            if (types.ContainsKey(typeName)
                &&
                typeNamespace == TypeNamespace)
            {
                return types[typeName];
            }

            // Unmatched pairs are delegated the same way as in TryResolveType, again with null as
            // the inner resolver, and whatever type comes back is returned.
            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
        }
    }
}

/*
 * Reflection helpers for the designer: deciding whether a type counts as a workflow activity by
 * walking its base-type chain, loading requested assemblies reflection-only from a directory kept
 * in an AppDomain data slot, finding a property's display name, and reading a property value off a
 * class attribute chosen by its full type name. Apart from that data slot, which only the resolver
 * reads, the classes share no state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Activities;
using System.IO;

namespace RALVIDOR.Flowster.Designer.Classes
{
    //http://stackoverflow.com/questions/3143675/c-reflection-loadfile-does-not-resolve-dependencies-correctly
    public static class AssemblyItem
    {
        /// <summary>
        /// Name of the AppDomain data slot whose value is the directory the resolver searches first
        /// for a requested assembly's .dll file.
        /// </summary>
        private const string currentAssemblyKey = "CurrentReflectionAssemblyBase";

        private static Type MicrosoftActivityBase
        {
            get { return typeof(Activity); }
        }
        private static Type MicrosoftITemplateFactory
        {
            get { return typeof(System.Activities.Presentation.IActivityTemplateFactory); }
        }
        /// <summary>
        /// Compared with Type.Name, which for generic types ends in a backtick arity suffix, so
        /// Catch`1 and Catch are separate entries; because the check runs at every level of the
        /// base chain, a type deriving from a listed name is rejected too.
        /// </summary>
        public static string[] RemoveActivities = new string[] { "DynamicActivity", "DynamicActivity`1",
                                                                 "VisualBasicReference`1", "VisualBasicValue`1", "Literal`1", "CSharpReference`1", "CSharpValue`1", "EnvironmentLocationReference`1",
                                                                 "EnvironmentLocationValue`1", "LambdaReference`1", "LambdaValue`1", "Catch`1", "ForEach`1", "EnvironmentLocationReference", "EnvironmentLocationValue",
                                                                 "LambdaReference", "LambdaValue", "Catch",
                                                                 "FlowStep", "Flow", "Transition" };
        /// <summary>
        /// Tests the type and then recurses into its base type until a rule decides: object or a
        /// listed name gives false; FlowNode, State, FinalState, any type with a public Action
        /// property, an IActivityTemplateFactory implementer or Activity itself gives true. A null
        /// base type, as with interfaces, throws inside the try and ends as false, as does any
        /// other reflection exception.
        /// </summary>
        public static bool IsTypeActivity(Type t)
        {
            try
            {
                if (t == typeof(object))
                    return false;
                if (RemoveActivities.Contains<string>(t.Name))
                    return false;
                if (t == typeof(System.Activities.Statements.FlowNode) ||
                    t == typeof(System.Activities.Statements.State) ||
                    t == typeof(System.Activities.Core.Presentation.FinalState) ||
                    t.GetProperty("Action") != null)
                    return true;

                Type[] types = t.GetInterfaces();
                foreach (var tType in types)
                    if (tType == MicrosoftITemplateFactory)
                        return true;

                if (t == MicrosoftActivityBase)
                    return true;
                return IsTypeActivity(t.BaseType);
            }
            catch { return false; }
        }

        private static Assembly CustomReflectionOnlyResolver(object sender, ResolveEventArgs e)
        {
            AssemblyName askedAssembly = new AssemblyName(e.Name);
            string path = Path.Combine((string)AppDomain.CurrentDomain.GetData(currentAssemblyKey), askedAssembly.Name + ".dll");
            return File.Exists(path) ? Assembly.ReflectionOnlyLoadFrom(path) : Assembly.ReflectionOnlyLoad(askedAssembly.Name);
        }
    }

    public class DisplayNameHelper
    {
        public string GetDisplayName(System.Object obj, String propertyName)
        {
            if (obj == null) return null;
            return GetDisplayName(obj.GetType(), propertyName);
        }

        public string GetDisplayName(System.Type type, String propertyName)
        {
            PropertyInfo property = type.GetProperty(propertyName);
            if (property == null) return null;
            return GetDisplayName(property);
        }

        /// <summary>
        /// Precedence is DisplayNameAttribute on the property, then on the same-named property of
        /// the declaring type's metadata class, then the bare property name; an empty display name
        /// falls through to the next source.
        /// </summary>
        public string GetDisplayName(PropertyInfo property)
        {
            var displayName = GetAttributeDisplayName(property);
            if (!string.IsNullOrEmpty(displayName)) return displayName;

            displayName = GetMetaDisplayName(property);
            if (!string.IsNullOrEmpty(displayName)) return displayName;

            return property.Name.ToString();
        }

        private string GetAttributeDisplayName(PropertyInfo property)
        {
            object[] atts = property.GetCustomAttributes(typeof(DisplayNameAttribute), true);
            if (atts.Length == 0) return null;
            return (atts[0] as DisplayNameAttribute).DisplayName;
        }

        /// <summary>
        /// Only the first MetadataTypeAttribute on the declaring type is used, and the metadata
        /// property is matched by name alone.
        /// </summary>
        private string GetMetaDisplayName(PropertyInfo property)
        {
            object[] atts = property.DeclaringType.GetCustomAttributes(typeof(MetadataTypeAttribute), true);
            if (atts.Length == 0) return null;

            var metaAttr = (atts[0] as MetadataTypeAttribute);

            var metaProperty = metaAttr.MetadataClassType.GetProperty(property.Name);
            if (metaProperty == null) return null;
            return GetAttributeDisplayName(metaProperty);
        }
    }

    public static class AssemblyInvoker
    {
        public static void Invoke()
        {
        }

        /// <summary>
        /// Returns the named property's value from the first attribute, inherited ones included,
        /// whose full type name compares equal to attributeName under a case-sensitive,
        /// culture-sensitive comparison; null when no attribute matches.
        /// </summary>
        public static Object GetAttributeProperty(string propertyName, string attributeName, Type classType)
        {
            object[] attrs = classType.GetCustomAttributes(true);
            foreach (var attr in attrs)
            {
                if (attr.GetType().FullName.CompareTo(attributeName) == 0)
                {
                    var prop = attr.GetType().GetProperty(propertyName);

                    return prop.GetValue(attr, null);
                }
            }
            return null;
        }
    }
}

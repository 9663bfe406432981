/*
 * Decides by reflection whether a type counts as a workflow activity, and supplies a
 * reflection-only assembly resolver. IsTypeActivity checks a type and then recurses up its
 * base-type chain, so the verdict can come from any ancestor. The resolver reads its search folder
 * from AppDomain data stored under currentAssemblyKey.
 */
using Microsoft.VisualBasic.Activities;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    public class AssemblyHelpers
    {
        private const string currentAssemblyKey = "CurrentReflectionAssemblyBase";
        private static Type MicrosoftActivityBase => typeof(Activity);
        private static Type MicrosoftITemplateFactory => typeof(IActivityTemplateFactory);

        //add all elements in the VisualBasic.Activities Nuget package
        public static string[] RemoveActivities = {"DynamicActivity", "DynamicActivity`1",
                "VisualBasicReference`1", "VisualBasicValue`1", "Literal`1",
                "CSharpReference`1", "CSharpValue`1", "EnvironmentLocationReference`1",
                "EnvironmentLocationValue`1", "LambdaReference`1", "LambdaValue`1",
                "Catch`1", "ForEach`1", "EnvironmentLocationReference", "EnvironmentLocationValue",
                "LambdaReference", "LambdaValue", "Catch",
                "FlowStep", "Flow", "Transition"
            };

        /// <summary>
        /// Checks run in order: excluded simple names or object give false; flow nodes, states,
        /// final states or a public Action property give true; then IActivityTemplateFactory or
        /// Activity itself give true. Names match as reflected, e.g. ForEach`1. A type with an
        /// excluded ancestor is therefore rejected unless an earlier check accepts it.
        /// </summary>
        public static bool IsTypeActivity(Type t)
        {
            try
            {
                if (t == typeof(object) || RemoveActivities.Contains(t.Name))
                    return false;

                if (t == typeof(System.Activities.Statements.FlowNode) || t == typeof(System.Activities.Statements.State) || t == typeof(System.Activities.Core.Presentation.FinalState) || t.GetProperty("Action") != null)
                {
                    return true;
                }

                // Is activity if it implements IActivityTemplateFactory, if it directly derives from Activity class or indirectly by recursively checking the inheritances.
                foreach (Type item in t.GetInterfaces())
                {
                    if (item == MicrosoftITemplateFactory)
                        return true;
                }
                if (t == MicrosoftActivityBase)
                    return true;

                return IsTypeActivity(t.BaseType);
            }
            catch
            {
                // Any exception means false. One example is t.Name on the null BaseType that ends
                // an interface's chain; another is GetProperty finding several Action properties.
                return false;
            }
        }

        /// <summary>
        /// Tries Name.dll in the folder stored under currentAssemblyKey, and otherwise loads by
        /// simple name. That data must be set first, since Path.Combine rejects null.
        /// </summary>
        private static Assembly CustomReflectionOnlyResolver(object sender, ResolveEventArgs e)
        {
            var name = new AssemblyName(e.Name);
            var dir = Path.Combine((string)AppDomain.CurrentDomain.GetData(currentAssemblyKey), name.Name + ".dll");
            if (File.Exists(dir))
                return Assembly.ReflectionOnlyLoadFrom(dir);
            return Assembly.ReflectionOnlyLoad(name.Name);
        }

    }
}

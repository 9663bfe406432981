/*
 * A workflow activity that takes a C# expression, fills workflow values into it, compiles it into
 * an in-memory assembly, runs it and writes the string form of the result to Output. CacheMetadata
 * uses reflection to record the root activity's argument default expressions and the parent's
 * variable defaults as text, keyed by name. Execute first resolves the $using references through
 * InlineScriptDialog, then replaces {$arg:name} and {$var:name} tokens with those recorded
 * strings, and then compiles the code. CacheMetadata must run before Execute, or the token
 * replacement finds nothing to substitute.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers;
using System;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Microsoft.CSharp;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [CustomDescription("Runs a C# code and returns the compiled value")]
    [DisplayName("Run C# expression")]
    [ShowInToolbox(true)]
    [Designer(typeof(runCodeDesigner))]
    public sealed class runCode : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Expression")]
        [Description("The expression code that will be compiled and executed. The variables can be accessed by $using:variable, {$arg:arg1}, {$var:var1} or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Expression { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Result of the executed code")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Filled during CacheMetadata and kept for later executions. A name is added only once, so
        /// if metadata is cached again, the first value stored for that name stays.
        /// </summary>
        Dictionary<string, string> variables = new Dictionary<string, string>();
        Dictionary<string, string> arguments = new Dictionary<string, string>();

        public runCode() : base()
        {
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Reflection reads non-public members: "Properties" on the root, the "activity" field
            // of the metadata, and "Parent" on that activity. The values gathered are design-time
            // text, not runtime values.
            var pi = metadata.Environment.Root.GetType().GetProperty("Properties", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var activity = (Activity)metadata.GetType().GetField("activity", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(metadata);
            var parentX = activity.GetType().GetProperty("Parent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(activity);

            dynamic rootProperties = pi.GetValue(metadata.Environment.Root, null);
            foreach (dynamic item in rootProperties)
            {
                if (!arguments.ContainsKey(item.Name))
                {
                    // When any link in this chain is null, the name maps to "", so its token is
                    // later replaced with nothing.
                    if (item.Value != null && item.Value.Expression != null && item.Value.Expression.Value != null)
                    {
                        arguments.Add(item.Name, item.Value.Expression.Value);
                    }
                    else
                    {
                        arguments.Add(item.Name, "");
                    }
                }
            }

            dynamic propertyz = parentX.GetType().GetProperty("RuntimeVariables", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(parentX);
            foreach (dynamic item in propertyz)
            {
                if (!variables.ContainsKey(item.Name))
                {
                    if (item.Default != null)
                    {
                        // Stores the text of the variable's declared default, not its current
                        // value while the workflow runs.
                        variables.Add(item.Name, item.Default.ToString());
                    }
                    else
                    {
                        variables.Add(item.Name, "");
                    }
                }
            }
        }
        private string ShowExpressionResults(string expression)
        {
            // Only System and System.Core are referenced besides the core library, so the
            // expression can use only types from these assemblies.
            CSharpCodeProvider provider = new CSharpCodeProvider(new Dictionary<string, string> { { "CompilerVersion", "v4.0" } });
            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateInMemory = true;

            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Core.dll");

            var compilerResult = provider.CompileAssemblyFromSource(parameters, GetCode(expression));
            Type type = compilerResult.CompiledAssembly.GetType("DynamicNS.DynamicCode");
            var methodInfo = type.GetMethod("DynamicMethod", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            // If the expression evaluates to null, the ToString call throws here, and Execute's
            // catch block reports the error.
            return methodInfo.Invoke(null, null).ToString();
        }
        private string[] GetCode(string expression)
        {
            // The expression is placed after "return", so it must be a single expression with no
            // trailing semicolon. For example, "1 + 2" compiles to "return 1 + 2;", gives a boxed
            // 3, and Output becomes "3".
            return new string[] {@"using System;
                  using System.Linq;   

                namespace DynamicNS
                {
                    public static class DynamicCode
                    {
                        public static object DynamicMethod()
                        {
                            return " + expression + @";
                        }
                    }
                }"};
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string. When it is not "Yes", nothing runs and Output is
            // not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string expression = Expression;

                    HashSet<string> variablesList;
                    // RemoveUsingPrefix collects the referenced names into variablesList, and the
                    // next call substitutes their values from the context. This happens before the
                    // {$arg} and {$var} tokens are replaced.
                    expression = InlineScriptDialog.RemoveUsingPrefix(Expression, out variablesList, false);
                    expression = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, expression, variablesList, false);

                    foreach (var item in arguments)
                    {
                        // This is a plain, case-sensitive text replacement. If arguments holds
                        // count = "5", then "{$arg:count} * 2" becomes "5 * 2", and the result is
                        // "10".
                        expression = expression.Replace("{$arg:" + item.Key + "}", item.Value);
                    }
                    foreach (var item in variables)
                    {
                        expression = expression.Replace("{$var:" + item.Key + "}", item.Value);
                    }

                    string results = ShowExpressionResults(expression);

                    Output.Set(context, results);

                    // The output is tracked only when TrackOutputs is "Yes". It is read back from
                    // the context after being set.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", Output.Get(context), context);
                }
                catch (Exception Exception)
                {
                    // Invoke wraps an exception thrown inside the expression in a
                    // TargetInvocationException, so the inner exception's full text carries the
                    // actual error.
                    string exceptionString = "An error has occurred. The error is \"" + Exception.Message.ToString() + "\"";

                    if (Exception.InnerException != null && Exception.InnerException.ToString().Length > 0)
                        exceptionString += "\nAdditional error info: \"" + Exception.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + exceptionString, context);

                    // When StopOnError is not "Yes", the error is only tracked, and Output keeps
                    // whatever value it had before.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionString);
                }
            }
        }

    }
}

/*
 * Turns designer models into Windows Workflow activities and serializes them to XAML.
 * BuildActivityWorkflow walks a model tree: sequence models become Sequence activities, flowchart
 * models go to BuildFlowchart, and every other model is created by reflection in BuildActivity.
 * BuildActivity sets each valued parameter as a property, after ConvertFromStringToInOutArgument
 * turns its string into a Visual Basic or literal expression wrapped in an argument object. ToXaml
 * serializes the finished root. All members are static and no state is kept between calls.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using System;
using System.Linq;
using System.Reflection;
using Enumerable = System.Linq.Enumerable;
using NLog;
using System.Activities.Statements;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using System.IO;
using System.Xaml;
using System.Activities.XamlIntegration;
using System.Activities;
using System.Text;

namespace RALVIDOR.Flowster.CompatibilityService.Helper.WorkflowDesigner
{
    public class WorkflowActivityBuilder
    {
        /// <summary>
        /// Returns a Flowchart for a flowchart model and a Sequence otherwise. A null model gives
        /// an empty Sequence, and any other model becomes the Sequence's only child, built without
        /// parameters.
        /// </summary>
        public static Activity BuildActivityWorkflow(ActivityInfoModel activityInfo, NLog.ILogger logger)
        {
            var sequence = new Sequence();

            if(activityInfo is SequenceInfoModel)
            {
                var activityInfos = ((SequenceInfoModel)activityInfo).Activities;
                // Variables are copied only when the collection is a Collection<Variable> at
                // runtime; in any other case the sequence gets none.
                var variables = activityInfo.Variables as System.Collections.ObjectModel.Collection<Variable>;
                 if(variables != null)
                {
                    foreach (var variableModel in variables)
                    {
                        sequence.Variables.Add(variableModel);
                    }
                }
                foreach (var item in activityInfos)
                {
                    // Nested sequence models recurse. Every other item, flowchart models included,
                    // is created by BuildActivity with all its parameter categories flattened into
                    // one array.
                    if(!(item is SequenceInfoModel))
                    {
                        var activity = BuildActivity<Activity>(item.AssemblyQualifiedName, logger, item.ParameterCategories.SelectMany(a => a.Parameters).ToArray());

                        // Child slots are public model properties declared exactly as
                        // ActivityInfoModel. Only values that are sequence models are built, and
                        // the created activity must expose a settable public property with the
                        // same name.
                        foreach (PropertyInfo property in item.GetType().GetProperties().Where(property => property.PropertyType == typeof(ActivityInfoModel)))
                        {
                            var subItem = property.GetValue(item) as SequenceInfoModel;
                            if (subItem != null)
                            {
                                var activityWorkflow = BuildActivityWorkflow(subItem, logger);
                                activity.GetType().GetProperty(property.Name).SetValue(activity, activityWorkflow);
                            }
                        }
                        sequence.Activities.Add(activity);
                    }
                    else
                    {
                        var activityWorkflow = BuildActivityWorkflow(item, logger);
                        sequence.Activities.Add(activityWorkflow);
                    }
                   
                }
            }
            else if(activityInfo is FlowchartModel)
            {
                return BuildFlowchart((FlowchartModel)activityInfo, logger);
            }
            else if (activityInfo != null)
            {
                var activity = BuildActivity<Activity>(activityInfo.AssemblyQualifiedName, logger, null);
                sequence.Activities.Add(activity);
            }
            return sequence;
        }

        /// <summary>
        /// Builds one FlowStep for each FlowStepModel node reached from StartNode, chained in model
        /// order. Any exception is logged at Error and the flowchart built so far is returned.
        /// </summary>
        private static Flowchart BuildFlowchart(FlowchartModel flowchartModel, NLog.ILogger logger)
        {
            var flowchart = new System.Activities.Statements.Flowchart();

            try
            {
                if (flowchartModel.StartNode == null || !(flowchartModel.StartNode is FlowStepModel))
                    return flowchart;
                
                var startNode = new System.Activities.Statements.FlowStep();
                var current = (FlowStepModel)flowchartModel.StartNode;
                var activity = BuildActivity<Activity>(current.Action?.AssemblyQualifiedName, logger, current.Action?.ParameterCategories.SelectMany(a => a.Parameters).ToArray());
                startNode.Action = activity;
                flowchart.StartNode = startNode;

                var next = (FlowStepModel)current.Next;
                FlowStep lastStep = null;

                
                flowchart.Nodes.Add(startNode);

                do
                {
                    lastStep = null;
                    Activity firstActivity = null;
                    if((next.Action is SequenceInfoModel) || (next.Action is FlowchartModel))
                    {
                        firstActivity = BuildActivityWorkflow(next.Action, logger);
                    }
                    else
                    {
                        firstActivity = BuildActivity<Activity>(next.Action?.AssemblyQualifiedName, logger, next.Action?.ParameterCategories.SelectMany(a => a.Parameters).ToArray());
                    }

                    // Looks ahead one node. If another node follows, a step for it becomes
                    // lastStep and the cursor advances, which keeps the loop running; at the tail
                    // lastStep stays null and the loop ends.
                    if (next.Next != null)
                    {
                        Activity nextActivity = null;

                        var secondAction = ((FlowStepModel)next.Next).Action;
                        if(secondAction is SequenceInfoModel || secondAction is FlowchartModel)
                        {
                            nextActivity = BuildActivityWorkflow(next.Action, logger);
                        }
                        else
                        {
                            nextActivity = BuildActivity<Activity>(secondAction.AssemblyQualifiedName, logger, secondAction.ParameterCategories.SelectMany(a => a.Parameters).ToArray());
                        }
                        lastStep = new System.Activities.Statements.FlowStep();
                        lastStep.Action = nextActivity;
                        next = (FlowStepModel)next.Next;
                    }

                    var actualStep = new System.Activities.Statements.FlowStep();
                    actualStep.Action = firstActivity;
                    actualStep.Next = lastStep;

                    flowchart.Nodes.Add(actualStep);

                    // startNode acts as the tail cursor: the new step is linked after it and then
                    // becomes the tail. For A -> B -> C, pass one links B and leaves B.Next on a
                    // lookahead step for C. Pass two builds C, relinks B.Next to it and stops,
                    // leaving A, B and C in Nodes.
                    startNode.Next = actualStep;
                    startNode = (System.Activities.Statements.FlowStep)startNode.Next;

                } while (lastStep != null);
            }
            catch (Exception exception)
            {
                logger.Log(LogLevel.Error, exception.ToString());
            }

            return flowchart;
        }


        /// <summary>
        /// Makes root the Implementation of an ActivityBuilder named after its DisplayName, so the
        /// builder writer emits an activity definition, and returns the XAML text.
        /// </summary>
        public static string ToXaml(Activity root)
        {
            var builder = new ActivityBuilder();
            builder.Name = root.DisplayName;
            builder.Implementation = root;

            var stringBuilder = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(stringBuilder))
            {
                using (XamlWriter xamlWriter = ActivityXamlServices.CreateBuilderWriter(new XamlXmlWriter(stringWriter, new XamlSchemaContext())))
                {
                    XamlServices.Save(xamlWriter, builder);
                    return stringBuilder.ToString();
                }
            }
        }

        /// <summary>
        /// Builds an expression of argumentObject's runtime type through its constructor taking
        /// resultType, then wraps it in the argument type when it can. For example, value 42 with
        /// Literal&lt;int&gt; gives new Literal&lt;int&gt;(42) inside an InArgument&lt;int&gt;.
        /// </summary>
        private static object CreateInArgOutObject(Type inOutArgType, Type inOutArgTypeValue, object argumentObject, Type resultType, object value, NLog.ILogger logger)
        {
            object errorObject = argumentObject.GetType().GetConstructor(new System.Type[] { resultType }).Invoke(new object[] { value });
            object inOutObj = null;

                try
                {
                    // This instance only checks that the argument type can be created and is an
                    // in, out or in-out argument. If not, the bare expression is returned, and
                    // creation errors are logged at Debug.
                    inOutObj = Activator.CreateInstance(inOutArgType, true);

                    if (inOutObj == null || (!(inOutObj is InArgument) && !(inOutObj is OutArgument) && !(inOutObj is InOutArgument)))
                        return errorObject;
                   
                }
                catch (Exception exception)
                {
                    logger.Log(LogLevel.Debug, exception.ToString());
                    return errorObject;
                }
                errorObject = inOutObj.GetType().GetConstructor(new System.Type[] { inOutArgTypeValue }).Invoke(new object[] { errorObject });

            return errorObject;
        }

        /// <summary>
        /// Both type names are resolved with throwOnError, so an unknown name reaches the catch,
        /// which logs it and returns the raw value string. An expression type that is neither
        /// Visual Basic nor literal yields string.Empty.
        /// </summary>
        public static object ConvertFromStringToInOutArgument(string inArgumentAssemblyQualifiedName, string inArgumentAssemblyQualifiedValue, string value, NLog.ILogger logger)
        {
            try
            {//The property value of the class
                Type propertyType = Type.GetType(inArgumentAssemblyQualifiedValue, true);
                //This is an argument
                Type argument = Type.GetType(inArgumentAssemblyQualifiedName, true);
                var argumentObject = Activator.CreateInstance(propertyType);

                //If the property value type is vb
                if (argumentObject.GetType().AssemblyQualifiedName.Contains("VisualBasic"))
                {
                    // Visual Basic expressions are built from the text unchanged. Both checks
                    // match substrings anywhere in the assembly-qualified name and are
                    // case-sensitive.
                    return CreateInArgOutObject(argument, propertyType, argumentObject, typeof(string), value, logger);                
                }

                else if (argumentObject.GetType().AssemblyQualifiedName.Contains("Literal"))
                {
                    var resultType = (Type)argumentObject.GetType().GetProperty("ResultType").GetValue(argumentObject);
                    // All leading and trailing double quotes are stripped before conversion. For
                    // Literal<int>, the quoted text "42" becomes 42 and then Int32 42; text that
                    // cannot be converted throws into the catch.
                    var converted = Convert.ChangeType(value.Trim('"'), resultType);
                    return CreateInArgOutObject(argument, propertyType, argumentObject, resultType, converted, logger);
                }
                return string.Empty;
            }
            catch (Exception exception)
            {
                logger.Log(LogLevel.Error, exception.ToString());
                return value;
            }
        }

        /// <summary>
        /// The assembly resolver only returns assemblies already loaded in the AppDomain with a
        /// matching full name, and throwOnError is set. An unloaded assembly or a null name
        /// therefore throws here without being caught. The type also needs a public parameterless
        /// constructor.
        /// </summary>
        private static T BuildActivity<T>(string assemblyQualifiedName, NLog.ILogger logger, params ActivityCategoryParameterProperties[] arguments)        
        {
            var result = Activator.CreateInstance(
                Type.GetType(assemblyQualifiedName, name =>
                            AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(z => z.FullName == name.FullName),
                            null, true));

            if (arguments != null && arguments.Any())
            {
                // Parameters with a null Value keep the activity's defaults. Each other parameter
                // is converted and set on its same-named property, and a failure is logged and
                // skips only that parameter.
                foreach (var parameter in arguments.Where(a => a.Value != null))
                {
                    try
                    {
                        var parameterValue = ConvertFromStringToInOutArgument(parameter.PropertyAssemblyQualifiedName, parameter.ValueAssemblyQualifiedName, parameter.Value, logger);

                        result.GetType().GetProperty(parameter.Name).SetValue(result, parameterValue);
                    }
                    catch (Exception exception)
                    {
                        logger.Log(LogLevel.Error, exception.ToString());
                    }
                }
            }
            return (T)result;
        }
    }
}

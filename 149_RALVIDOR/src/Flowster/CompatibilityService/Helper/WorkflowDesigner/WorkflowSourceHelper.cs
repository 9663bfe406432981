/*
 * Converts a Windows Workflow Foundation activity tree, loaded from XAML, into a tree of designer
 * models built from ActivityInfoModel and its subclasses. GetActivityFromXaml parses the XAML and
 * loads the root activity. It then passes the first child reported by WorkflowInspectionServices
 * to the Activity overload of FetchActivities. That overload picks a branch by type: flowcharts go
 * to FetchFlowChart, and sequences, If, While and types named CustomIf or CustomWhile recurse into
 * their children; any other activity becomes a plain activity model. Flowchart nodes go through
 * the FlowNode overload, which follows step actions, Next links and decision branches recursively;
 * exceptions are caught and an empty or partly filled model is returned.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using System;
using System.Activities;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using System.Activities.XamlIntegration;
using NLog;
using RALVIDOR.Flowster.CompatibilityService.Extensions;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster;

namespace RALVIDOR.Flowster.CompatibilityService.Helper.WorkflowDesigner
{
    /// <summary>
    /// Has only static methods and no fields, so calls share no state and need no set-up order.
    /// </summary>
    public class WorkflowSourceHelper
    {
        /// <summary>
        /// Fetch the flowchart activities details
        /// </summary>
        public static ActivityInfoModel FetchActivities(FlowNode node, IActivitiesSyncService activitiesSyncService = null)
        {
            // Used as the result both for a FlowStep and for any node that is neither a step nor a
            // decision; a FlowSwitch or null node passed here therefore yields an empty
            // FlowStepModel.
            FlowStepModel model = new FlowStepModel();
            try
            {
                if (node is FlowStep)
                {
                    FlowStep fs = (FlowStep)node;
                    if (fs.Action != null)
                    {
                        // Action is an Activity, so this goes to the Activity overload, while Next
                        // below is a FlowNode and recurses into this overload, nesting each
                        // following step inside the previous one.
                        ActivityInfoModel action = FetchActivities(fs.Action, activitiesSyncService);
                        model.Action = action;
                    }

                    if (fs.Next != null)
                    {
                        if (fs.Next != null)
                        {
                            ActivityInfoModel next = FetchActivities(fs.Next, activitiesSyncService);
                            model.Next = next;
                        }
                    }
                }
                else if (node is FlowDecision)
                {
                    FlowDecision fd = (FlowDecision)node;
                    // A branch that is itself a FlowDecision fails this cast, and the outer catch
                    // returns the empty FlowStepModel; a null branch casts to null and recurses
                    // into this overload, which returns an empty FlowStepModel.
                    FlowStep fs = (FlowStep)fd.True;
                    FlowStep ff = (FlowStep)fd.False;

                    FlowDecisionModel fdModel = new FlowDecisionModel();

                    // The Id comes from the condition expression's Id, not the decision's, so a
                    // decision without a Condition throws here.
                    string value = fd.Condition.Id;
                    fdModel.Id = "FlowDecision_" + value;
                    fdModel.DisplayName = fd.DisplayName;

                    ActivityInfoModel tAction = FetchActivities(fs, activitiesSyncService);
                    ActivityInfoModel fAction = FetchActivities(ff, activitiesSyncService);

                    fdModel.False = fAction;
                    fdModel.True = tAction;
                    fdModel.FlowType = FlowType.FlowDecision;
                    return fdModel;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("FetchActivities - flowchart " + ex.ToString());

            }
            return model;
        }

        /// <summary>
        /// Fetch the sequence activities
        /// </summary>
        public static ActivityInfoModel FetchActivities(Activity activity, IActivitiesSyncService activitiesSyncService = null)
        {
            try
            {
                if (activity is Flowchart)
                {
                    return FetchFlowChart(activity, activitiesSyncService);
                }
                else if (activity is Sequence)
                {
                    // Returns the sequence's direct children, which include expression activities
                    // such as argument values and literals, so the loop filters them.
                    List<Activity> activities = WorkflowInspectionServices.GetActivities(activity).ToList();

                    SequenceInfoModel sequence = new SequenceInfoModel();
                    sequence.FlowType = FlowType.Sequence;
                    sequence.AssemblyQualifiedName = activity.GetType().AssemblyQualifiedName;
                    sequence.Id = "Sequence_" + activity.Id;
                    sequence.Activities = new List<ActivityInfoModel>();
                    foreach (var item in activities)
                    {
                        PropertyInfo prop = item.GetType().GetProperty("ExpressionText");
                        // Fills in the sequence's own details, once per child with the same
                        // arguments; an empty sequence never reaches it.
                        sequence.SetActivityInfo(activity, null, activitiesSyncService);
                        // Children with an ExpressionText property are skipped. Other
                        // non-flowchart children are converted unless their type is named
                        // Literal`1. For example, a sequence holding a WriteLine and a Flowchart
                        // adds the WriteLine through the first branch and the Flowchart through
                        // the second.
                        if (prop == null && !(item is Flowchart))
                        {
                            if (item.GetType().Name != "Literal`1")
                            {
                                sequence.Activities.Add(FetchActivities(item, activitiesSyncService));
                            }

                            continue;
                        }

                        if (prop == null)
                        {
                            // A Flowchart child goes through FetchFlowChart, which catches its own
                            // errors and returns a FlowchartModel, so the cast holds.
                            sequence.Activities.Add((FlowchartModel)FetchActivities(item, activitiesSyncService));
                        }
                    }

                    return sequence;
                }
                else if (activity is If)
                {
                    SequenceIfModel sequenceIf = new SequenceIfModel
                    {
                        Id = "If_" + activity.Id,
                        FlowType = FlowType.SequenceIf,
                        AssemblyQualifiedName = activity.GetType().AssemblyQualifiedName
                    };

                    sequenceIf.SetActivityInfo(activity, null, activitiesSyncService);

                    If ifActivity = (If)activity;
                    // A missing Else is passed as null; the type tests below all fail, GetType on
                    // null throws, and the outer catch returns an empty ActivityInfoModel.
                    sequenceIf.Then = FetchActivities(ifActivity.Then, activitiesSyncService);
                    sequenceIf.Else = FetchActivities(ifActivity.Else, activitiesSyncService);
                    return sequenceIf;
                }
                else if (activity is While)
                {
                    While whileActivity = (While)activity;
                    SequenceWhileModel sequenceFor = new SequenceWhileModel
                    {
                        Id = "While_" + activity.Id,
                        Body = FetchActivities(whileActivity.Body, activitiesSyncService),
                        FlowType = FlowType.SequenceWhile,
                        AssemblyQualifiedName = activity.GetType().AssemblyQualifiedName
                    };

                    sequenceFor.SetActivityInfo(activity, null, activitiesSyncService);
                    return sequenceFor;
                }
                else if (activity.GetType().Name == "CustomIf")
                {
                    try
                    {
                        // The dynamic lets Then and Else be read without a compile-time reference
                        // to the type, and the FetchActivities overload is chosen at run time from
                        // each value's actual type. If a member is missing, the error is caught
                        // below and control falls through to the plain activity model.
                        dynamic customIf = activity;
                        SequenceIfModel sequenceIf = new SequenceIfModel { Id = "CustomIf_" + activity.Id };
                        sequenceIf.Then = FetchActivities(customIf.Then, activitiesSyncService);
                        sequenceIf.Else = FetchActivities(customIf.Else, activitiesSyncService);
                        sequenceIf.SetActivityInfo(activity, null, activitiesSyncService);
                        sequenceIf.FlowType = FlowType.SequenceIf;
                        sequenceIf.AssemblyQualifiedName = activity.GetType().AssemblyQualifiedName;
                        return sequenceIf;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Fetch activities - Custom If model conversion:" + ex);
                    }
                }
                else if (activity.GetType().Name == "CustomWhile")
                {
                    try
                    {
                        // Same approach as CustomIf: Body is bound at run time, and on failure the
                        // generic model below is built.
                        dynamic customWhile = activity;
                        SequenceWhileModel sequenceFor = new SequenceWhileModel { Id = "CustomWhile_" + activity.Id };
                        sequenceFor.Body = FetchActivities(customWhile.Body, activitiesSyncService);
                        sequenceFor.FlowType = FlowType.SequenceWhile;
                        sequenceFor.AssemblyQualifiedName = activity.GetType().AssemblyQualifiedName;
                        sequenceFor.SetActivityInfo(activity, null, activitiesSyncService);
                        return sequenceFor;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Fetch activities - Custom While model conversion:" + ex);
                    }
                }

                // Fallback for every other activity type, also reached after a failed CustomIf or
                // CustomWhile conversion.
                ActivityInfoModel activityInfoModel = new ActivityInfoModel { FlowType = FlowType.Activity, Id = "Activity_" + activity.Id, AssemblyQualifiedName = activity.GetType().AssemblyQualifiedName };
                activityInfoModel.SetActivityInfo(activity, null, activitiesSyncService);
                return activityInfoModel;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fetch activities sequence:" + ex);
            }

            // Reached when any step above throws, for example for a null activity.
            return new ActivityInfoModel();
        }

        /// <summary>
        /// Fetch the details from the flowchart
        /// </summary>
        private static FlowchartModel FetchFlowChart(Activity activity, IActivitiesSyncService activitiesSyncService = null)
        {
            FlowchartModel chartInfo = new FlowchartModel();

            try
            {
                chartInfo.FlowType = FlowType.Flowchart;
                // The start node goes through the FlowNode overload and is then retagged as
                // FlowStartNode; a null start node gives an empty FlowStepModel.
                ActivityInfoModel startNode = FetchActivities(((Flowchart)activity).StartNode, activitiesSyncService);
                startNode.FlowType = FlowType.FlowStartNode;
                chartInfo.StartNode = startNode;
                chartInfo.Id = "Flowchart_" + activity.Id;
                chartInfo.SetActivityInfo(activity, null, activitiesSyncService);
                foreach (var item in ((Flowchart)activity).Nodes)
                {
                    if (item is FlowStep)
                    {
                        var root = ((FlowStep)item).Action;
                        // Steps without an action are not added to Nodes.
                        if (root != null || root is Sequence)
                        {
                            ActivityInfoModel fAction = FetchActivities((FlowStep)item, activitiesSyncService);
                            // The FlowStep type is set after the recursion returns and overwrites
                            // whatever type the conversion produced.
                            fAction.FlowType = FlowType.FlowStep;
                            // Nodes is created on first use, so a flowchart with no steps that
                            // have actions, no decisions and no int switches keeps Nodes as null.
                            if (chartInfo.Nodes == null)
                            {
                                chartInfo.Nodes = new List<ActivityInfoModel>();
                            }
                            chartInfo.Nodes.Add(fAction);
                        }

                    }
                    else if (item is FlowDecision)
                    {
                        FlowDecision fd = (FlowDecision)item;
                        // Converted the same way as in the FlowNode overload, except that
                        // SetActivityInfo is also called with the node itself and no activity.
                        FlowStep fs = (FlowStep)fd.True;
                        FlowStep ff = (FlowStep)fd.False;

                        FlowDecisionModel fdModel = new FlowDecisionModel();
                        fdModel.DisplayName = fd.DisplayName;
                        string value = fd.Condition.Id;
                        fdModel.Id = "FlowDecision_" + value;
                        ActivityInfoModel tAction = FetchActivities(fs, activitiesSyncService);
                        ActivityInfoModel fAction = FetchActivities(ff, activitiesSyncService);
                        fdModel.False = fAction;
                        fdModel.True = tAction;
                        fdModel.SetActivityInfo(null, item, activitiesSyncService);
                        if (chartInfo.Nodes == null)
                        {
                            chartInfo.Nodes = new List<ActivityInfoModel>();
                        }
                        fdModel.FlowType = FlowType.FlowDecision;
                        chartInfo.Nodes.Add(fdModel);

                        continue;
                    }
                    else if (item is FlowSwitch<int>)
                    {
                        FlowSwitch<int> fs = (FlowSwitch<int>)item;
                        var cases = fs.Cases;
                        var fallObj = fs.Default;
                        string description = fs.DisplayName;
                        FlowSwitchModel<int> flowSwitch = new FlowSwitchModel<int>();
                        flowSwitch.DisplayName = description;
                        string expId = fs.Expression.Id;
                        flowSwitch.Id = "FlowSwitch_" + expId;
                        // Default is cast to FlowStep; a null default casts to null and becomes an
                        // empty FlowStepModel.
                        flowSwitch.Default = FetchActivities((FlowStep)fallObj, activitiesSyncService);
                        if (chartInfo.Nodes == null)
                        {
                            chartInfo.Nodes = new List<ActivityInfoModel>();
                        }

                        if (flowSwitch.Cases == null)
                        {
                            flowSwitch.Cases = new Dictionary<int, ActivityInfoModel>();
                        }

                        // Each case target goes through the FlowNode overload, and keys are copied
                        // as they are; the source cases are already a dictionary, so Add meets no
                        // duplicate key.
                        foreach (KeyValuePair<int, FlowNode> entry in cases)
                        {
                            ActivityInfoModel fCase = FetchActivities(entry.Value, activitiesSyncService);
                            flowSwitch.Cases.Add(entry.Key, fCase);
                        }

                        flowSwitch.FlowType = FlowType.FlowSwitch;
                        chartInfo.Nodes.Add(flowSwitch);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early, and the nodes added before it stay in the
                // returned model.
                Console.WriteLine("Fetch flow chart:" + ex);
            }

            return chartInfo;
        }

        /// <summary>
        /// Convert xaml string to Workflow designer flowchart model
        /// </summary>
        public static ActivityInfoModel GetActivityFromXaml(string xamlSource, IActivitiesSyncService activitiesSyncService, ILogger logger)
        {
            try
            {
                // PreserveWhitespace keeps whitespace text from the source, and the document is
                // then re-read as an XElement reader for the XAML loader.
                XmlDocument xaml = new XmlDocument() { PreserveWhitespace = true };
                xaml.LoadXml(xamlSource);
                XmlNodeReader xmlReader = new XmlNodeReader(xaml);
                XElement xElement = XElement.Load(xmlReader);
                XmlReader reader = xElement.CreateReader();
                Activity activityXaml = ActivityXamlServices.Load(reader);

                // The loaded root is not converted itself; only its first child is converted. A
                // root with no children makes the index throw, and the empty model below is
                // returned.
                var activity = WorkflowInspectionServices.GetActivities(activityXaml).ToList();
                var value = FetchActivities(activity[0], activitiesSyncService);
                return value;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, which write to the console, this method reports
                // failures through the logger it is given.
                logger.Log(LogLevel.Error, "GetActivityFromXaml" + ex);
            }

            return new ActivityInfoModel();
        }
    }
}

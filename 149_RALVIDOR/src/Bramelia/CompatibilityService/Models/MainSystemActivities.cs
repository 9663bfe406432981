/*
 * Builds a catalogue of built-in workflow activity names, each tagged with a category label for
 * display. The List property fills a cached list on its first read. It walks ten nested enums in a
 * fixed order and turns every member into a MainSystemActivity through GetStringValue. Later reads
 * return that same instance. StringValue attributes on some members carry names other than the
 * member name, mostly generic names with a backtick arity suffix.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Helpers;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    public static class MainSystemActivities
    {
        /// <summary>
        /// Null until List is first read, then the shared list itself, so a change made by any
        /// caller is seen by every later reader.
        /// </summary>
        private static List<MainSystemActivity> list;

        public static List<MainSystemActivity> List
        {
            get
            {
                if (list == null)
                {
                    list = new List<MainSystemActivity>();

                    // Inside this class, Flowchart and Collection name the nested enums below, not
                    // workflow or collection types. Entry order follows these loops rather than
                    // the enum declaration order, and within one enum it follows member values.
                    foreach (ControlFlow item in System.Enum.GetValues(typeof(ControlFlow)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Control Flow" });

                    foreach (Flowchart item in System.Enum.GetValues(typeof(Flowchart)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Flowchart" });

                    foreach (StateMachine item in System.Enum.GetValues(typeof(StateMachine)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "State Machine" });

                    foreach (Messaging item in System.Enum.GetValues(typeof(Messaging)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Messaging" });

                    foreach (Runtime item in System.Enum.GetValues(typeof(Runtime)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Runtime" });

                    foreach (Primitives item in System.Enum.GetValues(typeof(Primitives)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Primitives" });

                    foreach (Transaction item in System.Enum.GetValues(typeof(Transaction)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Transaction" });

                    foreach (Collection item in System.Enum.GetValues(typeof(Collection)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Collection" });

                    foreach (ErrorHandling item in System.Enum.GetValues(typeof(ErrorHandling)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Error Handling" });

                    foreach (Migration item in System.Enum.GetValues(typeof(Migration)))
                        list.Add(new MainSystemActivity { Name = item.GetStringValue(), Description = "Migration" });
                }

                return list;
            }
        }

        /// <summary>
        /// The backtick suffixes follow the CLR naming of generic types: a type with one type
        /// parameter, such as ForEach&lt;T&gt;, has the Name ForEach`1.
        /// </summary>
        public enum Collection
        {
            [StringValue("AddToCollection`1")]
            AddToCollection,
            [StringValue("ClearCollection`1")]
            ClearCollection,
            [StringValue("ExistsInCollection`1")]
            ExistsInCollection,
            [StringValue("RemoveFromCollection`1")]
            RemoveFromCollection,
        }

        public enum ControlFlow
        {
            DoWhile,
            [StringValue("ForEach`1")]
            ForEach,
            If,
            Parallel,
            [StringValue("ParallelForEachWithBodyFactory`1")]
            ParallelForEach,
            Pick,
            PickBranch,
            Sequence,
            [StringValue("Switch`1")]
            Switch,
            While
        }

        public enum ErrorHandling
        {
            Rethrow,
            Throw,
            TryCatch,
        }

        public enum Flowchart
        {
            Flowchart,
            FlowDecision,
            [StringValue("FlowSwitch`1")]
            FlowSwitch,
        }

        public enum Messaging
        {
            CorrelationScope,
            InitializeCorrelation,
            Receive,
            ReceiveAndSendReplyFactory,
            Send,
            SendAndReceiveReplyFactory,
            TransactedReceiveScope,
        }

        public enum Migration
        {
            Interop,
        }

        public enum Primitives
        {
            Assign,
            Delay,
            InvokeDelegate,
            InvokeMethod,
            WriteLine,
        }

        public enum Runtime
        {
            Persist,
            TerminateWorkflow,
            NoPersistScope,
        }

        public enum StateMachine
        {
            StateMachine,
            State,
            FinalState
        }

        public enum Transaction
        {
            CancellationScope,
            CompensableActivity,
            Compensate,
            Confirm,
            TransactionScope,
        }
    }

    /// <summary>
    /// One catalogue entry: Name is the activity name and Description is the category label set by
    /// MainSystemActivities.List.
    /// </summary>
    public class MainSystemActivity
    {
        public string Name { get; set; }
        public string Description { get; set; }

    }
    /// <summary>
    /// Attribute storing one string fixed at construction, with a read-only Value. It declares no
    /// AttributeUsage, so the defaults apply: any target and at most one per element.
    /// </summary>
    public class StringValue : System.Attribute
    {
        private string value;
        /// <summary>
        /// Constructor
        /// </summary>
        public StringValue(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// The value
        /// </summary>
        public string Value
        {
            get { return value; }
        }
    }
}
